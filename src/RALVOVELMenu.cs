/*
 * Drives a layered menu with four levels: entrance, sections, quiz list and quiz. curLevel, set
 * only through SetLevel, records where the user is so that the return button knows what to undo.
 * Button handlers registered in Start show or hide groups of objects and play the section strip
 * and text tweens. The quiz-list and return handlers also open or close the lists of the section
 * components found on this same GameObject. Start has to run before any click, because it caches
 * those components.
 */
using UnityEngine;

public class RALVOVELMenu : MonoBehaviour {
    /// <summary>
    /// Level values stored in curLevel. Only MENU_LEVEL_QUIZLIST is public, so other classes can
    /// pass it to SetLevel.
    /// </summary>
    const int MENU_LEVEL_ENTERANCE = 0;
    const int MENU_LEVEL_SECTIONS = 1;
    public const int MENU_LEVEL_QUIZLIST = 2;
    const int MENU_LEVEL_QUIZ = 3;

    /// <summary>
    /// Section values are indices into UI_Strip_Sections and UI_Text_Sections and are passed to
    /// LevelTwoTween as the index to skip. MENU_SECTION_NULL is 4, so with four sections no index
    /// matches and every element is tweened.
    /// </summary>
    const int MENU_SECTION_GEOMETRY = 0;
    const int MENU_SECTION_PROJECTION = 1;
    const int MENU_SECTION_PLANE = 2;
    const int MENU_SECTION_EXAMPLE = 3;
    const int MENU_SECTION_NULL = 4;

    private int curLevel = MENU_LEVEL_ENTERANCE;
    
    public GameObject Item_Level_One;
    public GameObject[] Item_Level_Two;
    public GameObject[] Item_Level_Four;

    public GameObject[] pnl_FuncMenu;

    public GameObject UI_Btn_Start;
    public GameObject UI_Btn_Return;

    public GameObject[] UI_Btns_Sections;
    public GameObject[] UI_Strip_Sections;
    public GameObject[] UI_Text_Sections;

    /// <summary>
    /// Cached in Start from this GameObject. The return handler uses all three of them together.
    /// </summary>
    private RALVOVELSectionOne vSo;
    private RALVOVELSectionTwo vSt;
    private RALVOVELSectionThree vSe;

	// Use this for initialization
	void Start () {
        UIEventListener.Get(UI_Btn_Start).onClick = LevelOneStart_Click;
        UIEventListener.Get(UI_Btn_Return).onClick = BtnReturn_Click;

        // UI_Btns_Sections needs at least four entries, one per section button, in the same order
        // as the section constants.
        UIEventListener.Get(UI_Btns_Sections[0]).onClick = BtnSectionOne_Click;
        UIEventListener.Get(UI_Btns_Sections[1]).onClick = BtnSectionTwo_Click;
        UIEventListener.Get(UI_Btns_Sections[2]).onClick = BtnSectionThree_Click;
        UIEventListener.Get(UI_Btns_Sections[3]).onClick = BtnSectionFour_Click;

        vSo = gameObject.GetComponent<RALVOVELSectionOne>();
        vSt = gameObject.GetComponent<RALVOVELSectionTwo>();
        vSe = gameObject.GetComponent<RALVOVELSectionThree>();
	}

    /// <summary>
    /// Moves into a quiz: shows the quiz items, hides the list items and opens function panel 0.
    /// The next two methods differ only in the panel index, 1 and 2.
    /// </summary>
    public void InisSecOneQuiz()
    {
        EnableQuiz(true);
        EnableQuizList(false);
        pnl_FuncMenu[0].SetActive(true);
        SetLevel(MENU_LEVEL_QUIZ);
    }
    public void InisSecTwoQuiz()
    {
        EnableQuiz(true);
        EnableQuizList(false);
        pnl_FuncMenu[1].SetActive(true);
        SetLevel(MENU_LEVEL_QUIZ);
    }
    public void InisSecThreeQuiz()
    {
        EnableQuiz(true);
        EnableQuizList(false);
        pnl_FuncMenu[2].SetActive(true);
        SetLevel(MENU_LEVEL_QUIZ);
    }
    /// <summary>
    /// Undoes the matching quiz method: the list returns, the quiz items and panel 0 hide, and the
    /// level drops back to the quiz list.
    /// </summary>
    public void InisSecOneQuizList()
    {
        EnableQuiz(false);
        EnableQuizList(true);
        pnl_FuncMenu[0].SetActive(false);
        SetLevel(MENU_LEVEL_QUIZLIST);
    }
    public void InisSecTwoQuizList()
    {
        EnableQuiz(false);
        EnableQuizList(true);
        pnl_FuncMenu[1].SetActive(false);
        SetLevel(MENU_LEVEL_QUIZLIST);
    }
    public void InisSecThreeQuizList()
    {
        EnableQuiz(false);
        EnableQuizList(true);
        pnl_FuncMenu[2].SetActive(false);
        SetLevel(MENU_LEVEL_QUIZLIST);
    }

    private void EnableQuizList(bool enable)
    {
        for (int i = 0; i < Item_Level_Two.Length; i++)
        {
            Item_Level_Two[i].SetActive(enable);
        }
    }
    private void EnableQuiz(bool enable)
    {
        for(int i=0;i<Item_Level_Four.Length;i++)
        {
            Item_Level_Four[i].SetActive(enable);
        }
    }

    /// <summary>
    /// Only the quiz-list level has an action here. At the sections level the click does nothing,
    /// and at the quiz level (3) no case matches, so the click is ignored.
    /// </summary>
    void BtnReturn_Click(GameObject obj)
    {
        switch(curLevel)
        {
            case MENU_LEVEL_SECTIONS:
                break;
            case MENU_LEVEL_QUIZLIST:
                // Plays all strips and texts forward again, including the one that the section
                // click left in place. It then closes every section list, not just the open one.
                LevelTwoTween(MENU_SECTION_NULL, true);
                vSo.SectionOneList(false);
                vSt.SectionTwoList(false);
                vSe.SectionThreeList(false);
                SetLevel(MENU_LEVEL_SECTIONS);
                break;
        }
    }

    /// <summary>
    /// Plays the tweens of every strip and text except index `without`. For example, without = 1
    /// with on = false plays the tweens of indices 0, 2 and 3 backwards and leaves index 1 as it
    /// is.
    /// </summary>
    private void LevelTwoTween(int without, bool on)
    {
        //section strip
        for(int i=0;i<UI_Strip_Sections.Length;i++)
        {
            if(i!=without)
            {
                PlayTween(UI_Strip_Sections[i], on);
            }
        }

        //section text
        for(int i=0;i<UI_Text_Sections.Length;i++)
        {
            if(i!=without)
            {
                PlayTween(UI_Text_Sections[i], on);
            }
        }
    }

    void LevelOneStart_Click(GameObject obj)
    {
        //hide these items
        Item_Level_One.SetActive(false);
        // Shows the list-level items (Item_Level_Two) as the entrance object is hidden.
        EnableQuizList(true);

        //level two tween
        LevelTwoTween(MENU_SECTION_NULL, true);

        //set level
        SetLevel(MENU_LEVEL_SECTIONS);
    }

    /// <summary>
    /// Plays the other sections backwards so that only the geometry strip and text remain, then
    /// opens that section's list.
    /// </summary>
    void BtnSectionOne_Click(GameObject obj)
    {
        LevelTwoTween(MENU_SECTION_GEOMETRY, false);
        vSo.SectionOneList(true);
        SetLevel(MENU_LEVEL_QUIZLIST);
    }

    void BtnSectionTwo_Click(GameObject obj)
    {
        LevelTwoTween(MENU_SECTION_PROJECTION, false);
        vSt.SectionTwoList(true);
        SetLevel(MENU_LEVEL_QUIZLIST);
    }

    void BtnSectionThree_Click(GameObject obj)
    {
        LevelTwoTween(MENU_SECTION_PLANE, false);
        vSe.SectionThreeList(true);
        SetLevel(MENU_LEVEL_QUIZLIST);
    }

    /// <summary>
    /// Section four has no section component, so this click only tweens and sets the level.
    /// </summary>
    void BtnSectionFour_Click(GameObject obj)
    {
        LevelTwoTween(MENU_SECTION_EXAMPLE, false);
        SetLevel(MENU_LEVEL_QUIZLIST);
    }

    public void SetLevel(int level)
    {
        curLevel = level;
    }

    /// <summary>
    /// Plays every UIPlayTween on the object, not just the first, so stacked tweens run together.
    /// </summary>
    void PlayTween(GameObject obj, bool forward)
    {
        UIPlayTween[] tweens = obj.GetComponents<UIPlayTween>();
        for (int i = 0; i < tweens.Length; i++)
        {
            tweens[i].Play(forward);
        }
    }
}
