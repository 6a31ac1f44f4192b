/*
 * Keeps every popup panel of the scene behind one access point, so that at most one listed panel
 * is meant to be visible at a time. Each open method first calls SetActiveAllPanel(false), which
 * hides the dark backdrop and every listed panel. It then shows the backdrop and the requested
 * panel, in some cases passing data to that panel's own component. At startup Awake shows the
 * loading cover and turns all panels on, and the loadingended coroutine hides them all again a
 * tenth of a second later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class PanelManager : Singleton<PanelManager>
{
    /// <summary>
    /// Dim backdrop shown behind whichever panel is open; SetActiveAllPanel(false) hides it, but
    /// SetActiveAllPanel(true) leaves it as it is.
    /// </summary>
    public GameObject blackBackground;
    /// <summary>
    /// Loading cover that Awake shows and loadingended hides once the startup pass over all panels
    /// is done.
    /// </summary>
    public GameObject loading;
    /// <summary>
    /// Every panel field below has to be assigned in the inspector, since SetActiveAllPanel calls
    /// SetActive on each of them in turn and an empty one would throw before the rest of the list
    /// is reached.
    /// </summary>
    public GameObject panel_cargo;
    public GameObject panel_shopofCargo;
    public GameObject panel_Tree;
    public GameObject panel_Pump;
    public GameObject panel_Suit;
    public GameObject panel_chest;
    public GameObject panel_ufo;
    public GameObject panel_vibChange;
    public GameObject panel_BirdExpert;
    public GameObject panel_QUEST;
    public GameObject panel_QUEST2;
    public GameObject panel_LittlePrinceQuest;
    public GameObject panel_adballonman;
    public GameObject panel_ballonhouse;
    public GameObject panel_orora;
    public GameObject panel_satellite;
    public GameObject panel_ScreenShot;
    public GameObject panel_RevolutionFruit;
    public GameObject panel_WormAlive;
    public GameObject panel_WormAlive_race;
    public GameObject panel_Antoan;       //안토안
    public GameObject panel_Sound;
    public GameObject penel_butterfly;
    public GameObject penel_fruitPlanet;
    public GameObject penel_mySun;
    public GameObject penel_treelab;
    public GameObject penel_finger;
    public GameObject penel_wormrace;
    public GameObject penel_treerace;
    public GameObject panel_dende;


    /// <summary>
    /// Hands out the chest panel object without opening it or changing any other panel.
    /// </summary>
    public GameObject getPanelChest()
    {
        return panel_chest;
    }
   
    /// <summary>
    /// Switches every listed panel on or off in one pass; a new panel that should close when
    /// another opens has to be added here, or it stays visible under the new one. Passing false
    /// also hides the backdrop, so callers that want it must turn it back on afterwards, as every
    /// open method does.
    /// </summary>
    public void SetActiveAllPanel(bool isbool)
    {
        if(isbool == false)
            blackBackground.SetActive(false);
        panel_orora.SetActive(isbool);
        panel_adballonman.SetActive(isbool);
        panel_cargo.SetActive(isbool);
        panel_shopofCargo.SetActive(isbool);
        panel_Tree.SetActive(isbool);
        panel_Pump.SetActive(isbool);
        panel_Suit.SetActive(isbool);
        panel_chest.SetActive(isbool);
        panel_ufo.SetActive(isbool);
        panel_vibChange.SetActive(isbool);
        panel_BirdExpert.SetActive(isbool);
        panel_QUEST.SetActive(isbool);
        panel_LittlePrinceQuest.SetActive(isbool);
        panel_ballonhouse.SetActive(isbool);
        panel_satellite.SetActive(isbool);
        panel_ScreenShot.SetActive(isbool);
        panel_RevolutionFruit.SetActive(isbool);
        panel_WormAlive.SetActive(isbool);
        panel_Antoan.SetActive(isbool);         //안토안
        panel_Sound.SetActive(isbool);
        penel_butterfly.SetActive(isbool);
        penel_fruitPlanet.SetActive(isbool);
        penel_mySun.SetActive(isbool);
        penel_treelab.SetActive(isbool);
        penel_finger.SetActive(isbool);
        penel_wormrace.SetActive(isbool);
        panel_WormAlive_race.SetActive(isbool);
        penel_treerace.SetActive(isbool);
        panel_dende.SetActive(isbool);
        panel_QUEST2.SetActive(isbool);
    }

    /// <summary>
    /// Same pattern as the other open methods: clear everything, show the backdrop, then show the
    /// target, in that order so the clearing pass cannot hide the panel just shown.
    /// </summary>
    public void openDende()
    {
        SetActiveAllPanel(false);
        blackBackground.SetActive(true);
        panel_dende.SetActive(true);
    }
    public void openWormRank(bool load)
    {
        SetActiveAllPanel(false);
        blackBackground.SetActive(true);
        penel_wormrace.SetActive(true);
        // Activation comes first, then the panel's WormRace_panel component receives the load flag
        // through open.
        penel_wormrace.GetComponent<WormRace_panel>().open(load);
    }
    public void openTreeRank()
    {
        SetActiveAllPanel(false);
        blackBackground.SetActive(true);
        penel_treerace.SetActive(true);
        penel_treerace.GetComponent<TreeScore_panel>().open();
    }
    public void openFinger()
    {
        SetActiveAllPanel(false);
        blackBackground.SetActive(true);
        penel_finger.SetActive(true);
    }
    public void openTreeLab()
    {
        SetActiveAllPanel(false);
        blackBackground.SetActive(true);
        penel_treelab.SetActive(true);
    }
    public void openMySun()
    {
        SetActiveAllPanel(false);
        blackBackground.SetActive(true);
        penel_mySun.SetActive(true);
    }
    /// <summary>
    /// Unlike most open methods this one never calls SetActive on the fruit planet panel; showing
    /// it is left to openPanel on its panel_fruitplanet component, which receives the id.
    /// </summary>
    public void openFruitPlanet(string id)
    {
        SetActiveAllPanel(false);
        blackBackground.SetActive(true);
        penel_fruitPlanet.GetComponent<panel_fruitplanet>().openPanel(id);
    }
    public void openButterfly(string id)
    {
        SetActiveAllPanel(false);
        blackBackground.SetActive(true);
        // As with openFruitPlanet, the butterfly panel is shown only through its panel_butterfly
        // component, which is given the id.
        penel_butterfly.GetComponent<panel_butterfly>().open(id);
    }
    public void openSound()
    {
        SetActiveAllPanel(false);
        blackBackground.SetActive(true);
        panel_Sound.SetActive(true);
    }
    public void openAntoan()
    {
        SetActiveAllPanel(false);
        blackBackground.SetActive(true);
        panel_Antoan.SetActive(true);
    }
    public void openWormraceAlive(Worm_race worm)
    {
        SetActiveAllPanel(false);
        blackBackground.SetActive(true);

        // The worm is passed to the Worm_aliveRace component, which is left to show
        // panel_WormAlive_race; openWormAlive does the same with a Worm and Worm_Alive.
        panel_WormAlive_race.GetComponent<Worm_aliveRace>().open(worm);
    }
    public void openWormAlive(Worm worm)
    {
        SetActiveAllPanel(false);
        blackBackground.SetActive(true);

        panel_WormAlive.GetComponent<Worm_Alive>().open(worm);
    }
    public void openRevolutionFruit()
    {
        SetActiveAllPanel(false);
        blackBackground.SetActive(true);
        panel_RevolutionFruit.SetActive(true);
    }
    public void openScreenShot()
    {
        SetActiveAllPanel(false);
        blackBackground.SetActive(true);
        panel_ScreenShot.SetActive(true);
    }
    public void openSatellite()
    {
        SetActiveAllPanel(false);
        blackBackground.SetActive(true);
        panel_satellite.SetActive(true);
    }
    public void openOrora()
    {
        SetActiveAllPanel(false);
        blackBackground.SetActive(true);
        panel_orora.SetActive(true);
    }
    public void openBallonhouse()
    {
        SetActiveAllPanel(false);
        blackBackground.SetActive(true);
        panel_ballonhouse.SetActive(true);
    }
    public void openAdballon()
    {
        SetActiveAllPanel(false);
        blackBackground.SetActive(true);
        panel_adballonman.SetActive(true);
    }
    public void openLittlePrinceQuest()
    {
        SetActiveAllPanel(false);
        blackBackground.SetActive(true);
        panel_LittlePrinceQuest.SetActive(true);
    }
    public void openBirdExpert()
    {
        SetActiveAllPanel(false);
        blackBackground.SetActive(true);
        panel_BirdExpert.SetActive(true);
    }
    public void openQuest()
    {
        SetActiveAllPanel(false);
        blackBackground.SetActive(true);
        panel_QUEST.SetActive(true);
    }

    public void openQuest2()
    {
        SetActiveAllPanel(false);
        blackBackground.SetActive(true);
        panel_QUEST2.SetActive(true);
    }

    /// <summary>
    /// Runs once from Awake: after 0.1 seconds it hides every panel and the backdrop, then the
    /// loading cover, leaving the scene with nothing open.
    /// </summary>
    IEnumerator loadingended()
    {
        yield return new WaitForSeconds(0.1f);
        SetActiveAllPanel(false);
        loading.SetActive(false);

    }
    public void openVibChanger()
    {
        SetActiveAllPanel(false);
        blackBackground.SetActive(true);
        panel_vibChange.SetActive(true);
    }
    public void openPump()
    {
        SetActiveAllPanel(false);
        blackBackground.SetActive(true);
        panel_Pump.SetActive(true);
        // openPump and openNozzle share panel_Pump; the panel_Pump_CurState singleton chooses
        // which view it shows and is called only after the panel is active.
        Singleton<panel_Pump_CurState>.Instance.OpenPump();
    }
    public void openNozzle()
    {
        SetActiveAllPanel(false);
        blackBackground.SetActive(true);
        panel_Pump.SetActive(true);
        Singleton<panel_Pump_CurState>.Instance.OpenNozzle();
    }
    public void openSuit()
    {
        SetActiveAllPanel(false);
        blackBackground.SetActive(true);
        panel_Suit.SetActive(true);
    }
    public void openPanelUFO()
    {
        SetActiveAllPanel(false);
        blackBackground.SetActive(true);
        panel_ufo.SetActive(true);
    }
    public void openCargo()
    {
        SetActiveAllPanel(false);
        blackBackground.SetActive(true);
        panel_cargo.SetActive(true);
    }
    public void openShopOfCargo()
    {
        SetActiveAllPanel(false);
        blackBackground.SetActive(true);
        panel_shopofCargo.SetActive(true);
    }
    public void openShopOfTree()
    {
        SetActiveAllPanel(false);
        blackBackground.SetActive(true);
        panel_Tree.SetActive(true);
    }
    public void openPanelChect(ulong value, bool isVib)
    {
        SetActiveAllPanel(false);
        blackBackground.SetActive(true);
        // The value and vibration flag go to the panel_chest component's show, which is left to
        // make the chest panel visible; the overload below also passes a callback for when it
        // finishes.
        panel_chest.GetComponent<panel_chest>().show(value, isVib);
    }
    public void openPanelChect(ulong value, bool isVib, callback.callbackVoid callbackFinish)
    {
        SetActiveAllPanel(false);
        blackBackground.SetActive(true);
        panel_chest.GetComponent<panel_chest>().show(value, isVib, callbackFinish);
    }
    /// <summary>
    /// Turning all panels on behind the loading cover gives each one an active moment before it is
    /// first opened; the coroutine then closes them.
    /// </summary>
    private void Awake()
    {
        loading.SetActive(true);
        SetActiveAllPanel(true);

        // The coroutine is started by its name as a string, so renaming loadingended without
        // updating this text would leave every panel open.
        StartCoroutine("loadingended");

    }
}
