/*
 * Keeps one persistent instance in the static screenManager field; any later copy destroys its own
 * GameObject in Awake. It switches between the Obrazovka entries in Screeny by ScreenType, hides
 * every other entry that reports JeZobrazene, and records the previous type in PoslednyScreen.
 */
using UnityEngine;


public class ScreenManager : MonoBehaviour
{

    public Obrazovka[] Screeny;
    public static ScreenManager screenManager;

    public ScreenType AktualnyScreen;  
    public ScreenType PoslednyScreen;  

    /// <summary>
    /// The first instance survives scene loads and shows AktualnyScreen as set in the inspector.
    /// </summary>
    void Awake()
    {
        if (screenManager == null)
        {
            DontDestroyOnLoad(gameObject);
            screenManager = this;

            Zobrazit(AktualnyScreen);
            PoslednyScreen = AktualnyScreen;

        }
        else if (screenManager != null)
        {
            Destroy(gameObject);
        }
    }



    void Update()
    {

    }

    /// <summary>
    /// If no entry matches, every shown entry is hidden and AktualnyScreen stays unchanged. If two
    /// entries match, for example when switching from Settings to Menu, the second match overwrites
    /// PoslednyScreen with Menu.
    /// </summary>
    public void Zobrazit(ScreenType screen)
    {
        for(int c=0;c<Screeny.Length;c++)
        {
            if(Screeny[c].TypScreenu==screen)
            {
                PoslednyScreen = AktualnyScreen;
                AktualnyScreen = screen;
                Screeny[c].Zobrazit();
            }
            else
            {
                if (Screeny[c].JeZobrazene) { Screeny[c].Skryt(); }
            }
        }
    }

    public void Skryt()
    {
        for (int c = 0; c < Screeny.Length; c++)
        {
            if (Screeny[c].JeZobrazene) { Screeny[c].Skryt(); }
        }
    }

    /// <summary>
    /// This hides matching entries without checking JeZobrazene and does not change AktualnyScreen.
    /// </summary>
    public void Skryt(ScreenType s)
    {
        for (int c = 0; c < Screeny.Length; c++)
        {
            if (Screeny[c].TypScreenu==s) { Screeny[c].Skryt(); }
        }
    }

    public void ZobrazitVsetky(ScreenType screen)
    {
        for (int c = 0; c < Screeny.Length; c++)
        {
            Screeny[c].Zobrazit();
        }
    }

 
   /// <summary>
   /// UI buttons pass plain ints, so this overload casts the id to ScreenType and repeats the same
   /// loop as the ScreenType overload.
   /// </summary>
   public void Zobrazit(int id)
   {
       ScreenType kam=(ScreenType)id;
       for(int c=0;c<Screeny.Length;c++)
        {
            if(Screeny[c].TypScreenu==kam)
            {
                PoslednyScreen = AktualnyScreen;
                AktualnyScreen = kam;
                Screeny[c].Zobrazit();
            }
            else
            {
                if (Screeny[c].JeZobrazene) { Screeny[c].Skryt(); }
            }
        }
   }


}
