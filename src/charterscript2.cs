/// <summary>
/// The patrol of enemies, traffic, police cars and prisoners. tag is the enemy's slot, 1 to 20,
/// that distanceMeter writes and PlayerDetector matches.
/// </summary>
public class charterscript2 : CharterScript {

	public int tag;
}
