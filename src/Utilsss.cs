/*
 * Scales positions laid out for an 800×480 reference screen to the current screen size; percX and
 * percY compute the same values as getX and getY. For example, on a 1600-pixel-wide screen,
 * getX(400) = 400/800 × 1600 = 800.
 */
using UnityEngine;

public class Utilsss {
	public static float getX(float valX)
	{
		float perX = (valX / 800) * 100 ;
		return (perX / 100) * (Screen.width);
	}
	
	public static float getY(float valY)
	{
		float perY = (valY / 480) * 100 ;
		return (perY / 100) * (Screen.height);
	}
	
	public bool isBackKeyPressed()
	{
		return Input.GetKeyDown (KeyCode.Escape);
	}


	
	public static float percX(float valX)
	{
		float perX = (valX / 800) * 100 ;
		return (perX / 100) * (Screen.width);
	}
	
	public static float percY(float valY)
	{
		float perY = (valY / 480) * 100 ;
		return (perY / 100) * (Screen.height);
	}
}
