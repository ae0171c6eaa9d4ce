/*
 * Singleton diary panel whose pages are instantiated instruction prefabs. addInstruction records
 * an index in instructionState and appends a hidden page, so pages follow the order in which they
 * were collected. showCurrInstruction shows the page at currPage with an "n/m" label and enables
 * only the arrows that lead somewhere.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DiaryManager : MonoBehaviour
{

    /// <summary>
    /// Set by the first instance to run Awake; later instances leave it unchanged.
    /// </summary>
    public static DiaryManager Instance;

    public GameObject diaryPanelGO;
    public GameObject containerGO;
    public GameObject btnLeftGO;
    public GameObject btnRightGO;
    public Text pageIndTextGO;
    /// <summary>
    /// One-based page number; the page shown is items[currPage - 1].
    /// </summary>
    private int currPage = 1;

    /// <summary>
    /// One slot per instruction index; a value of 1 marks an instruction that has already been
    /// turned into a page.
    /// </summary>
    public int[] instructionState;
    public int instructionCount = 1;

    public List<GameObject> items = new List<GameObject>();

    /// <summary>
    /// Pages are numbered from 1; with no pages collected the panel opens with none shown.
    /// </summary>
    public void showDiaryPanel()
    {
        diaryPanelGO.SetActive(true);
        showCurrInstruction();
    }


    public void btnRightPressed()
    {
        currPage = currPage + 1;
        showCurrInstruction();
    }


    public void btnLeftPressed()
    {
        currPage = currPage - 1;
        showCurrInstruction();
    }
    private void showCurrInstruction()
    {
        // Example: with three pages and currPage 2, the label reads "2/3", items[1] is shown and
        // both arrows are enabled.
        pageIndTextGO.text = currPage.ToString() + "/" + getPageCount().ToString();
        //turn off all instructions
        foreach (GameObject childGO in items)
        {
            childGO.SetActive(false);
        }
        if (getPageCount() > 0)
        {
            items[currPage - 1].SetActive(true);
        }

        //last point processing
        if (currPage > 1)
        {
            btnLeftGO.SetActive(true);
        }
        else
        {
            btnLeftGO.SetActive(false);
        }

        if (getPageCount() > currPage)
        {
            btnRightGO.SetActive(true);
        }
        else
        {
            btnRightGO.SetActive(false);
        }
    }

    private int getPageCount()
    {
        return items.Count;
    }


    public void hideDiaryPanel()
    {
        diaryPanelGO.SetActive(false);
    }


    void Start()
    {
        // Sizes the list and the state array for instructionCount indices. The loop then builds a
        // hidden page for each slot marked 1.
        items.Capacity = instructionCount;
        instructionState = new int[instructionCount];

        for (int i = 0; i < instructionCount; i++)
        {

            if (instructionState[i] == 1)
            {
                // Prefabs are loaded from Resources by index, e.g. index 3 loads
                // "diariItems/instruction3".
                GameObject prefab = Resources.Load("diariItems/instruction" + i.ToString()) as GameObject;
                GameObject item = Instantiate(prefab, containerGO.transform);
                item.SetActive(false);
                items.Add(item);
            }
        }

        hideDiaryPanel();
    }


    public void addInstruction(int _ind)
    {
        // A nonzero slot means this instruction was added before, so a duplicate produces no
        // second page.
        if(instructionState[_ind]!=0)
        {
            return;
        }

        instructionState[_ind] = 1;

        GameObject prefab = Resources.Load("diariItems/instruction" + _ind.ToString()) as GameObject;
        GameObject item = Instantiate(prefab, containerGO.transform);
        item.SetActive(false);
        items.Add(item);
    }

    private void Awake()
    {
        if (!Instance){
            Instance = this;
        }      
        else{
            return;
        } 
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
