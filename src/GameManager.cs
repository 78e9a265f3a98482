/*
 * Holds game-wide state in static fields that scripts in every scene read and write directly, so
 * the values last across scene loads. The starting values are the new-game defaults, which the
 * reset button writes back.
 */
using UnityEngine;

public static class GameManager 
{
	public static int Level1 = 1;
	public static int SubLevel = 1;
	public static int Level2 = 2;
	public static int BonusGameEn = 0;
    
    public static int[] Level2Array = new int[9];
    
	public static bool English = true;
    
    public static int CarNum = 0;
    public static int ShipNum = 3;
    
    public static int Finished1 = 0;
    public static int Finished2 = 0;
    public static int Finished3 = 0;
	
	public static bool PrefSave = false;
	public static bool PrefLoad = false;
	public static bool ReloadMenu = false;

    public static int IterationNum = 0;
    
    public static int Progress1 = 0;
    public static int Progress2 = 0;

    /// <summary>
    /// Each dialog clears this when it opens and sets it again when it closes, and BackScript
    /// ignores taps while it is false.
    /// </summary>
    public static bool CollidersEnabled = true;
    
    public static float CardsActiveDelay = 1;
    public static float ButtonLightDelay = 0.6f;
    public static float speed = 0;
    public static int StopXCoord = 0;
    
    public static int[] resArray1 = new int[2];
    public static int[] resArray2 = new int[2];
    
    public static float volume = 1;
    
    public static bool hideBanner = false;

    public static float AdTimeout = 1; 
}
