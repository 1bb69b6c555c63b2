/*
 * Runs a party screen that places 3D copies of the player and the combat-party members on locators
 * and builds one icon per party slot. Open shows the screen and rebuilds it through Refresh. Close
 * and Attack both hide it, end the player's interaction and destroy the spawned copies through
 * ClearDisplay. Close then reopens the world map, while Attack sets the current location to the
 * map's focused location and opens loading for it. The selection panel lists the units that may
 * still join the party.
 */
using UnityEngine;
using UnityEngine.UI;

public class UICompanionSelection : MonoBehaviour
{
    public Transform iconHolder;
    public Transform iconPrefab;
    public Transform[] locators;
    public CommonArray generatedDisplays;
    public GameObject selectionPanel;
    public Transform iconHolderSelectionPanel;
    public AudioClip sndAttack;

    public void Open()
    {
        // The guard means a second Open while the screen is already shown does not rebuild the
        // display.
        if(!gameObject.activeSelf)
        {
            gameObject.SetActive(true);
            Refresh();
        }
    }
    public void Close()
    {
        if(gameObject.activeSelf)
        {
            gameObject.SetActive(false);

            Player.code.QuitInteraction();
            Global.code.uiWorldMap.Open();

            ClearDisplay();
        }
    }
    void ClearDisplay()
    {
        // Destroy is deferred to the end of the frame, so childCount stays fixed during the loop
        // and every index stays valid.
        for(int i = 0; i < iconHolder.childCount; i++) Destroy(iconHolder.GetChild(i).gameObject);

        if(generatedDisplays.items.Count > 0)
        {
            foreach(Transform d in generatedDisplays.items)
            {
                // Destroyed entries stay in the list and test false here, so later passes skip
                // them.
                if(d) Destroy(d.gameObject);
            }
        }
    }
    public void Refresh()
    {
        selectionPanel.SetActive(false);

        for(int i = 0; i < iconHolder.childCount; i++) Destroy(iconHolder.GetChild(i).gameObject);

        if(generatedDisplays.items.Count > 0)
        {
            foreach(Transform d in generatedDisplays.items)
            {
                if(d) Destroy(d.gameObject);
            }
        }

        // The copy loses Player, CharacterCustomization and ThirdPersonCharacter, so those scripts
        // do not run on it while it keeps its look and Animator.
        Transform go = Utility.Instantiate(Player.code.transform);
        generatedDisplays.AddItem(go);
        Destroy(go.GetComponent<Player>());
        Destroy(go.GetComponent<CharacterCustomization>());
        Destroy(go.GetComponent<ThirdPersonCharacter>());
        // AlwaysAnimate keeps the animator running even when no camera sees the copy.
        go.GetComponent<Animator>().cullingMode = UnityEngine.AnimatorCullingMode.AlwaysAnimate;
        // The player takes locators[0] and party member i takes locators[i+1]; with 3 members,
        // locators 1 to 3 are used, so the array needs party count plus one entries.
        go.SetParent(locators[0]);
        go.localPosition = Vector3.zero;
        go.localEulerAngles = Vector3.zero;
        go.gameObject.SetActive(true);
        
        //Party
        for(int i = 0; i < Global.code.playerCombatParty.items.Count; i++)
        {
            Transform prefab = Global.code.playerCombatParty.items[i];
            if(prefab)
            {
                Transform npc = Utility.Instantiate(prefab);
                generatedDisplays.AddItem(npc);
                // With the agent disabled, it cannot move the copy off its locator.
                npc.GetComponent<UnityEngine.AI.NavMeshAgent>().enabled = false;
                npc.GetComponent<Monster>().isDisplay = true;
                npc.GetComponent<Animator>().cullingMode = UnityEngine.AnimatorCullingMode.AlwaysAnimate;
                npc.SetParent(locators[i+1]);
                npc.localPosition = Vector3.zero;
                npc.localEulerAngles = Vector3.zero;
                npc.gameObject.SetActive(true);
            }
        }
        //Icons
        for(int i = 0; i < Player.code.customization.maxCombatPartySize; i++)
        {
            Transform go2 = Instantiate(iconPrefab);
            go2.SetParent(iconHolder);
            go2.localScale = Vector3.one;
            if(i < Global.code.playerCombatParty.items.Count)
            {
                Transform npc = Global.code.playerCombatParty.items[i];
                go2.GetComponent<CompanionSelectionIcon>().Initiate(npc, false);
            }
            else
            {
                go2.GetComponent<CompanionSelectionIcon>().Initiate(null, false);
            }
        }
    }
    public void OpenSelectionPanel()
    {
        selectionPanel.gameObject.SetActive(true);
        
        for(int i = 0; i < iconHolderSelectionPanel.childCount; i++) Destroy(iconHolderSelectionPanel.GetChild(i).gameObject);

        foreach(Transform npc in Global.code.playerUnits.items)
        {
            // Skips null entries, units tagged "D" and units already in the combat party; icons
            // here pass true, while party icons pass false.
            if(npc && npc.tag != "D" && !Global.code.playerCombatParty.CheckItem(npc))
            {
                Transform go2 = Instantiate(iconPrefab);
                go2.SetParent(iconHolderSelectionPanel);
                go2.localScale = Vector3.one;
                go2.GetComponent<CompanionSelectionIcon>().Initiate(npc, true);
            }
        }
    }
    public void CloseSelectionPanel()
    {
        selectionPanel.gameObject.SetActive(false);

        for(int i = 0; i < iconHolderSelectionPanel.childCount; i++) Destroy(iconHolderSelectionPanel.GetChild(i).gameObject);
    }
    public void Attack()
    {
        // Hides the screen directly rather than through Close, so the world map is not reopened
        // before loading.
        gameObject.SetActive(false);

        Player.code.QuitInteraction();

        ClearDisplay();

        Global.code.curlocation = Global.code.uiWorldMap.focusedLocation;

        RM.code.PlayOneShot(sndAttack);

        Mainframe.code.uILoading.OpenLoading(Global.code.uiWorldMap.focusedLocation.transform);
    }
}
