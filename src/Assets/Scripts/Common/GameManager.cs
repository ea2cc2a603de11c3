/*
 * Holds game state flags, counters and a timer in one lazily created shared instance, which the
 * drag handlers read and set to gate each cleaning step.
 */
using UnityEngine;

public class GameManager
{
    // 单例  
    private static GameManager instance;
    public int PaintNum = 1;
 
    public int TyerNum = 1;

    //游戏状态  
    public bool CleanClean;
    public bool JeepChange;
    public bool Soapcleanup,shawerclean,clothclean;

    //游戏参数  
    public int repairCount;
    public int PaintCount;
    public bool isAdReady;

    //游戏计时  
    public float TimerObject = 60f;
 
    public int Counter;

    private GameManager()
    {
    }

    /// <summary>
    /// Created on first access; the private constructor keeps this the only instance.
    /// </summary>
    public static GameManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new GameManager();
            }
            return instance;
        }
    }

}
