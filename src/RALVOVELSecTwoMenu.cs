/*
 * The binding, highlight and tween steps are the same as in the section three menu, with a
 * curActiveBtn of its own. Only QuestionMenu indices 7, 8 and 9 do anything: 7 and 8 open
 * questions eight and nine, and 9 reopens question eight's parent for the summary. Example indices
 * follow the button arrays, 0 to 12 for question eight and 0 to 2 for question nine.
 */
using UnityEngine;

/// <summary>
/// Same scheme as RALVOVELSecThreeMenu, but for questions eight and nine, whose examples are loaded on
/// the sibling RALVOVELSectionTwo.
/// </summary>
public class RALVOVELSecTwoMenu : MonoBehaviour
{
    //DECLARE VARIABLES/METHODS/CLASSES
    private RALVOVELSectionTwo vSt;

    /// <summary>
    /// Hidden by any QuestionMenu call with enable false on index 7, 8 or 9, whichever question
    /// menu is open.
    /// </summary>
    public GameObject ui_CatalogueToggle; //parent

    public GameObject ui_QuestionEight; //parent
    /// <summary>
    /// Start binds indices 0 to 12, so at least thirteen entries are needed or Start throws an
    /// index exception; the button at index n loads example n.
    /// </summary>
    public GameObject[] ui_QuestionEight_Btn;

    public GameObject ui_QuestionNine; //parent
    /// <summary>
    /// Needs at least three entries, indices 0 to 2, for the bindings in Start.
    /// </summary>
    public GameObject[] ui_QuestionNine_Btn;

    /// <summary>
    /// Separate from the section three menu's field, so each menu reverses only highlights that it
    /// set itself.
    /// </summary>
    private GameObject curActiveBtn;

    /// <summary>
    /// vSt is taken from this same GameObject; without a RALVOVELSectionTwo attached there, every
    /// click handler throws a NullReferenceException.
    /// </summary>
    void Start()
    {
        //Get class
        vSt = GetComponent<RALVOVELSectionTwo>();

        #region Question Eight

        UIEventListener.Get(ui_QuestionEight_Btn[0]).onClick = QuestionEight_One_Click;
        UIEventListener.Get(ui_QuestionEight_Btn[1]).onClick = QuestionEight_Two_Click;
        UIEventListener.Get(ui_QuestionEight_Btn[2]).onClick = QuestionEight_Three_Click;
        UIEventListener.Get(ui_QuestionEight_Btn[3]).onClick = QuestionEight_Four_Click;
        UIEventListener.Get(ui_QuestionEight_Btn[4]).onClick = QuestionEight_Five_Click;
        UIEventListener.Get(ui_QuestionEight_Btn[5]).onClick = QuestionEight_Six_Click;
        UIEventListener.Get(ui_QuestionEight_Btn[6]).onClick = QuestionEight_Seven_Click;
        UIEventListener.Get(ui_QuestionEight_Btn[7]).onClick = QuestionEight_Eight_Click;
        UIEventListener.Get(ui_QuestionEight_Btn[8]).onClick = QuestionEight_Nine_Click;
        UIEventListener.Get(ui_QuestionEight_Btn[9]).onClick = QuestionEight_Ten_Click;
        UIEventListener.Get(ui_QuestionEight_Btn[10]).onClick = QuestionEight_Eleven_Click;
        UIEventListener.Get(ui_QuestionEight_Btn[11]).onClick = QuestionEight_Twelve_Click;
        UIEventListener.Get(ui_QuestionEight_Btn[12]).onClick = QuestionEight_Thirteen_Click;

        #endregion

        #region Question Nine

        UIEventListener.Get(ui_QuestionNine_Btn[0]).onClick = QuestionNine_One_Click;
        UIEventListener.Get(ui_QuestionNine_Btn[1]).onClick = QuestionNine_Two_Click;
        UIEventListener.Get(ui_QuestionNine_Btn[2]).onClick = QuestionNine_Three_Click;

        #endregion

    }

    /// <summary>
    /// Indices 0 to 6 fall into empty cases and change nothing, the catalogue toggle included, and
    /// so do values outside 0 to 9. Enabling highlights the first button without loading an
    /// example.
    /// </summary>
    public void QuestionMenu(int question, bool enable)
    {

        switch (question)
        {
            case 0:
                break;

            case 1:
                break;

            case 2:
                break;

            case 3:
                break;

            case 4:
                break;

            case 5:
                break;

            case 6:
                break;
            case 7:
                EnableQuestionMenu(ui_QuestionEight, enable);
                ui_CatalogueToggle.SetActive(enable);
                // When disabling, the button passed is ignored and whichever button is highlighted
                // is cleared.
                QuizBtnSwitch(ui_QuestionEight_Btn[0], enable);
                break;
            case 8:
                EnableQuestionMenu(ui_QuestionNine, enable);
                ui_CatalogueToggle.SetActive(enable);
                QuizBtnSwitch(ui_QuestionNine_Btn[0], enable);
                break;

            // Shows question eight's parent and the toggle without touching the highlight.
            case 9://summary
                EnableQuestionMenu(ui_QuestionEight, enable);
                ui_CatalogueToggle.SetActive(enable);
                break;
        }
    }

    void EnableQuestionMenu(GameObject menu, bool enable)
    {
        menu.SetActive(enable);
    }

    public void QuizBtnSwitch(GameObject newBtn, bool enable)
    {
        // Example: with question eight's button 3 highlighted, a click on button 5 reverses button
        // 3's tweens, plays button 5's forward and stores button 5 as current.
        if (enable)
        {
            if (curActiveBtn != null) { PlayTween(curActiveBtn, false); }

            PlayTween(newBtn, true);

            curActiveBtn = newBtn;
        }
        else
        {
            if (curActiveBtn != null)
            {
                PlayTween(curActiveBtn, false);
                curActiveBtn = null;
            }
        }
    }


    #region Question Eight

    /// <summary>
    /// The obj argument is unused; the button comes from the array by index, and the example loads
    /// before the highlight moves.
    /// </summary>
    void QuestionEight_One_Click(GameObject obj)
    {
        // 7 is question eight in QuestionMenu's zero-based numbering.
        vSt.SelectExample(7, 0);
        QuizBtnSwitch(ui_QuestionEight_Btn[0], true);
    }

    void QuestionEight_Two_Click(GameObject obj)
    {
        vSt.SelectExample(7, 1);
        QuizBtnSwitch(ui_QuestionEight_Btn[1], true);
    }

    void QuestionEight_Three_Click(GameObject obj)
    {

        vSt.SelectExample(7, 2);
        QuizBtnSwitch(ui_QuestionEight_Btn[2], true);
    }

    void QuestionEight_Four_Click(GameObject obj)
    {
        vSt.SelectExample(7, 3);
        QuizBtnSwitch(ui_QuestionEight_Btn[3], true);
    }

    void QuestionEight_Five_Click(GameObject obj)
    {
        vSt.SelectExample(7, 4);
        QuizBtnSwitch(ui_QuestionEight_Btn[4], true);
    }


    void QuestionEight_Six_Click(GameObject obj)
    {
        vSt.SelectExample(7, 5);
        QuizBtnSwitch(ui_QuestionEight_Btn[5], true);
    }

    void QuestionEight_Seven_Click(GameObject obj)
    {
        vSt.SelectExample(7, 6);
        QuizBtnSwitch(ui_QuestionEight_Btn[6], true);
    }

    void QuestionEight_Eight_Click(GameObject obj)
    {
        vSt.SelectExample(7, 7);
        QuizBtnSwitch(ui_QuestionEight_Btn[7], true);
    }

    void QuestionEight_Nine_Click(GameObject obj)
    {
        vSt.SelectExample(7, 8);
        QuizBtnSwitch(ui_QuestionEight_Btn[8], true);
    }

    void QuestionEight_Ten_Click(GameObject obj)
    {
        vSt.SelectExample(7, 9);
        QuizBtnSwitch(ui_QuestionEight_Btn[9], true);
    }

    void QuestionEight_Eleven_Click(GameObject obj)
    {
        vSt.SelectExample(7, 10);
        QuizBtnSwitch(ui_QuestionEight_Btn[10], true);
    }

    void QuestionEight_Twelve_Click(GameObject obj)
    {
        vSt.SelectExample(7, 11);
        QuizBtnSwitch(ui_QuestionEight_Btn[11], true);
    }

    /// <summary>
    /// Index 12 is the last entry the bindings in Start require.
    /// </summary>
    void QuestionEight_Thirteen_Click(GameObject obj)
    {
        vSt.SelectExample(7, 12);
        QuizBtnSwitch(ui_QuestionEight_Btn[12], true);
    }


    #endregion

    #region Question Nine

    /// <summary>
    /// Question nine is passed as index 8, one past question eight.
    /// </summary>
    void QuestionNine_One_Click(GameObject obj)
    {
        vSt.SelectExample(8, 0);
        QuizBtnSwitch(ui_QuestionNine_Btn[0], true);
    }

    void QuestionNine_Two_Click(GameObject obj)
    {
        vSt.SelectExample(8, 1);
        QuizBtnSwitch(ui_QuestionNine_Btn[1], true);
    }

    void QuestionNine_Three_Click(GameObject obj)
    {
        vSt.SelectExample(8, 2);
        QuizBtnSwitch(ui_QuestionNine_Btn[2], true);
    }

    #endregion

    /// <summary>
    /// Only tweens on the button itself are read, not those on its children; when there are none,
    /// nothing plays.
    /// </summary>
    void PlayTween(GameObject obj, bool forward)
    {
        UIPlayTween[] tweenArr = obj.GetComponents<UIPlayTween>();

        for (int i = 0; i < tweenArr.Length; i++)
        {
            tweenArr[i].Play(forward);
        }
    }
}
