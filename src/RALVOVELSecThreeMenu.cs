/*
 * Start binds every example button's click to a handler that passes a fixed question index and
 * example index to the sibling section component, then moves the highlight to that button.
 * QuestionMenu is the entry point from outside this class: it shows or hides one question's parent
 * object together with the shared catalogue toggle, and either highlights that question's first
 * button or clears the highlight. All highlighting goes through QuizBtnSwitch. That method owns
 * curActiveBtn as the single record of the button whose tweens were last played forward, and
 * PlayTween runs every tween on a button in one direction.
 */
using UnityEngine;

/// <summary>
/// Drives the question menus of section three: wires each example button to load its example on the
/// sibling RALVOVELSectionThree, and keeps exactly one button highlighted through curActiveBtn.
/// </summary>
public class RALVOVELSecThreeMenu : MonoBehaviour
{
    //DECLARE VARIABLES/METHODS/CLASSES
    private RALVOVELSectionThree vSe;

    /// <summary>
    /// Shared by all questions: any QuestionMenu call with enable false hides it, even while
    /// another question's menu is still open.
    /// </summary>
    public GameObject ui_CatalogueToggle; //parent

    //question one
    public GameObject ui_QuestionOne; //parent
    /// <summary>
    /// Start reads indices 0 to 4 here, so the array needs at least five entries or Start throws an
    /// index exception; each button's index is also the example index its handler passes to
    /// SelectExample.
    /// </summary>
    public GameObject[] ui_QuestionOne_Btn;

    public GameObject ui_QuestionTwo; //parent
    public GameObject[] ui_QuestionTwo_Btn;

    public GameObject ui_QuestionThree; //parent
    /// <summary>
    /// Needs at least seven entries, indices 0 to 6, for the bindings in Start; question four and
    /// question five each need four.
    /// </summary>
    public GameObject[] ui_QuestionThree_Btn;

    public GameObject ui_QuestionFour; //parent
    public GameObject[] ui_QuestionFour_Btn;

    public GameObject ui_QuestionFive; //parent
    public GameObject[] ui_QuestionFive_Btn;

    /// <summary>
    /// Null when no button is highlighted. Only QuizBtnSwitch writes it, so a button highlighted by
    /// any other route is not reversed on the next switch.
    /// </summary>
    private GameObject curActiveBtn;

    /// <summary>
    /// vSe comes from GetComponent on this same GameObject; if RALVOVELSectionThree is not attached
    /// there, it stays null and every click handler throws on its first line.
    /// </summary>
    void Start()
    {
        //Get class
        vSe = GetComponent<RALVOVELSectionThree>();


        #region Question One

        // Assigning onClick replaces any handler already set on that button's listener rather than
        // adding a second one.
        UIEventListener.Get(ui_QuestionOne_Btn[0]).onClick = QuestionOne_One_Click;
        UIEventListener.Get(ui_QuestionOne_Btn[1]).onClick = QuestionOne_Two_Click;
        UIEventListener.Get(ui_QuestionOne_Btn[2]).onClick = QuestionOne_Three_Click;
        UIEventListener.Get(ui_QuestionOne_Btn[3]).onClick = QuestionOne_Four_Click;
        UIEventListener.Get(ui_QuestionOne_Btn[4]).onClick = QuestionOne_Five_Click;

        #endregion

        #region Question Two

        UIEventListener.Get(ui_QuestionTwo_Btn[0]).onClick = QuestionTwo_One_Click;
        UIEventListener.Get(ui_QuestionTwo_Btn[1]).onClick = QuestionTwo_Two_Click;
        UIEventListener.Get(ui_QuestionTwo_Btn[2]).onClick = QuestionTwo_Three_Click;
        UIEventListener.Get(ui_QuestionTwo_Btn[3]).onClick = QuestionTwo_Four_Click;
        UIEventListener.Get(ui_QuestionTwo_Btn[4]).onClick = QuestionTwo_Five_Click;

        #endregion

        #region Question Three

        UIEventListener.Get(ui_QuestionThree_Btn[0]).onClick = QuestionThree_One_Click;
        UIEventListener.Get(ui_QuestionThree_Btn[1]).onClick = QuestionThree_Two_Click;
        UIEventListener.Get(ui_QuestionThree_Btn[2]).onClick = QuestionThree_Three_Click;
        UIEventListener.Get(ui_QuestionThree_Btn[3]).onClick = QuestionThree_Four_Click;
        UIEventListener.Get(ui_QuestionThree_Btn[4]).onClick = QuestionThree_Five_Click;
        UIEventListener.Get(ui_QuestionThree_Btn[5]).onClick = QuestionThree_Six_Click;
        UIEventListener.Get(ui_QuestionThree_Btn[6]).onClick = QuestionThree_Seven_Click;

        #endregion

        #region Question Four

        UIEventListener.Get(ui_QuestionFour_Btn[0]).onClick = QuestionFour_One_Click;
        UIEventListener.Get(ui_QuestionFour_Btn[1]).onClick = QuestionFour_Two_Click;
        UIEventListener.Get(ui_QuestionFour_Btn[2]).onClick = QuestionFour_Three_Click;
        UIEventListener.Get(ui_QuestionFour_Btn[3]).onClick = QuestionFour_Four_Click;

        #endregion

        #region Question Five

        UIEventListener.Get(ui_QuestionFive_Btn[0]).onClick = QuestionFive_One_Click;
        UIEventListener.Get(ui_QuestionFive_Btn[1]).onClick = QuestionFive_Two_Click;
        UIEventListener.Get(ui_QuestionFive_Btn[2]).onClick = QuestionFive_Three_Click;
        UIEventListener.Get(ui_QuestionFive_Btn[3]).onClick = QuestionFive_Four_Click;

        #endregion

    }

    /// <summary>
    /// The question argument is zero-based: 0 to 4 map to questions one to five, 5 reuses question
    /// two's parent for the summary, and any other value does nothing. Enabling highlights the
    /// first button, but this call itself loads no example.
    /// </summary>
    public void QuestionMenu(int question, bool enable)
    {
        switch (question)
        {
            case 0:
                EnableQuestionMenu(ui_QuestionOne, enable);
                ui_CatalogueToggle.SetActive(enable);
                // With enable false, QuizBtnSwitch ignores the button passed and reverses
                // whichever button is current, so closing question one also clears a highlight
                // left on another question's button.
                QuizBtnSwitch(ui_QuestionOne_Btn[0], enable);
                break;

            case 1:
                EnableQuestionMenu(ui_QuestionTwo, enable);
                ui_CatalogueToggle.SetActive(enable);
                QuizBtnSwitch(ui_QuestionTwo_Btn[0], enable);
                break;

            case 2:
                EnableQuestionMenu(ui_QuestionThree, enable);
                ui_CatalogueToggle.SetActive(enable);
                QuizBtnSwitch(ui_QuestionThree_Btn[0], enable);
                break;

            case 3:
                EnableQuestionMenu(ui_QuestionFour, enable);
                ui_CatalogueToggle.SetActive(enable);
                QuizBtnSwitch(ui_QuestionFour_Btn[0], enable);
                break;

            case 4:
                EnableQuestionMenu(ui_QuestionFive, enable);
                ui_CatalogueToggle.SetActive(enable);
                QuizBtnSwitch(ui_QuestionFive_Btn[0], enable);
                break;


            // Shows question two's parent and the toggle but leaves curActiveBtn and its tweens as
            // they were.
            case 5: //summary
                EnableQuestionMenu(ui_QuestionTwo, enable);
                ui_CatalogueToggle.SetActive(enable);
                break;
        }
    }

    void EnableQuestionMenu(GameObject menu, bool enable)
    {
        menu.SetActive(enable);
    }

    /// <summary>
    /// Example: with button 0 highlighted, a click on button 2 reverses button 0's tweens, plays
    /// button 2's forward and stores button 2. Passing the button that is already highlighted
    /// reverses and then replays it forward on the same object. With enable false, newBtn is
    /// unused, and the call does nothing when no button is highlighted.
    /// </summary>
    public void QuizBtnSwitch(GameObject newBtn, bool enable)
    {
        if (enable)
        {
            // The old highlight is reversed before the new one is stored; without this step two
            // buttons would stay highlighted.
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


    #region Question One

    /// <summary>
    /// The obj argument from the listener is unused here and in every handler below. The button is
    /// looked up by index instead, so the array order must match the bindings in Start. The example
    /// is loaded before the highlight moves.
    /// </summary>
    void QuestionOne_One_Click(GameObject obj)
    {
        vSe.SelectExample(0, 0);
        QuizBtnSwitch(ui_QuestionOne_Btn[0], true);
    }

    void QuestionOne_Two_Click(GameObject obj)
    {
        vSe.SelectExample(0, 1);
        QuizBtnSwitch(ui_QuestionOne_Btn[1], true);
    }

    void QuestionOne_Three_Click(GameObject obj)
    {

        vSe.SelectExample(0, 2);
        QuizBtnSwitch(ui_QuestionOne_Btn[2], true);
    }

    void QuestionOne_Four_Click(GameObject obj)
    {
        vSe.SelectExample(0, 3);
        QuizBtnSwitch(ui_QuestionOne_Btn[3], true);
    }

    void QuestionOne_Five_Click(GameObject obj)
    {
        vSe.SelectExample(0, 4);
        QuizBtnSwitch(ui_QuestionOne_Btn[4], true);
    }

    #endregion

    #region Question Two

    /// <summary>
    /// First argument 1 is question two in the zero-based numbering that QuestionMenu uses.
    /// </summary>
    void QuestionTwo_One_Click(GameObject obj)
    {
        vSe.SelectExample(1, 0);
        QuizBtnSwitch(ui_QuestionTwo_Btn[0], true);
    }

    void QuestionTwo_Two_Click(GameObject obj)
    {
        vSe.SelectExample(1, 1);
        QuizBtnSwitch(ui_QuestionTwo_Btn[1], true);
    }

    void QuestionTwo_Three_Click(GameObject obj)
    {
        vSe.SelectExample(1, 2);
        QuizBtnSwitch(ui_QuestionTwo_Btn[2], true);
    }

    void QuestionTwo_Four_Click(GameObject obj)
    {
        vSe.SelectExample(1, 3);
        QuizBtnSwitch(ui_QuestionTwo_Btn[3], true);
    }

    void QuestionTwo_Five_Click(GameObject obj)
    {
        vSe.SelectExample(1, 4);
        QuizBtnSwitch(ui_QuestionTwo_Btn[4], true);
    }

    #endregion

    #region Question Three

    /// <summary>
    /// Question three's seven buttons map one to one onto examples 0 to 6 of question index 2.
    /// </summary>
    void QuestionThree_One_Click(GameObject obj)
    {
        vSe.SelectExample(2, 0);
        QuizBtnSwitch(ui_QuestionThree_Btn[0], true);
    }

    void QuestionThree_Two_Click(GameObject obj)
    {
        vSe.SelectExample(2, 1);
        QuizBtnSwitch(ui_QuestionThree_Btn[1], true);
    }

    void QuestionThree_Three_Click(GameObject obj)
    {
        vSe.SelectExample(2, 2);
        QuizBtnSwitch(ui_QuestionThree_Btn[2], true);
    }

    void QuestionThree_Four_Click(GameObject obj)
    {
        vSe.SelectExample(2, 3);
        QuizBtnSwitch(ui_QuestionThree_Btn[3], true);
    }

    void QuestionThree_Five_Click(GameObject obj)
    {
        vSe.SelectExample(2, 4);
        QuizBtnSwitch(ui_QuestionThree_Btn[4], true);
    }

    void QuestionThree_Six_Click(GameObject obj)
    {
        vSe.SelectExample(2, 5);
        QuizBtnSwitch(ui_QuestionThree_Btn[5], true);
    }

    void QuestionThree_Seven_Click(GameObject obj)
    {
        vSe.SelectExample(2, 6);
        QuizBtnSwitch(ui_QuestionThree_Btn[6], true);
    }

    #endregion

    #region Question Four

    /// <summary>
    /// Question four is passed as index 3, and its four buttons map onto examples 0 to 3.
    /// </summary>
    void QuestionFour_One_Click(GameObject obj)
    {
        vSe.SelectExample(3, 0);
        QuizBtnSwitch(ui_QuestionFour_Btn[0], true);
    }

    void QuestionFour_Two_Click(GameObject obj)
    {
        vSe.SelectExample(3, 1);
        QuizBtnSwitch(ui_QuestionFour_Btn[1], true);
    }

    void QuestionFour_Three_Click(GameObject obj)
    {
        vSe.SelectExample(3, 2);
        QuizBtnSwitch(ui_QuestionFour_Btn[2], true);
    }

    void QuestionFour_Four_Click(GameObject obj)
    {
        vSe.SelectExample(3, 3);
        QuizBtnSwitch(ui_QuestionFour_Btn[3], true);
    }

    #endregion

    #region Question Five

    /// <summary>
    /// Question five is index 4, the last question for which QuestionMenu highlights a first
    /// button.
    /// </summary>
    void QuestionFive_One_Click(GameObject obj)
    {
        vSe.SelectExample(4, 0);
        QuizBtnSwitch(ui_QuestionFive_Btn[0], true);

    }

    void QuestionFive_Two_Click(GameObject obj)
    {
        vSe.SelectExample(4, 1);
        QuizBtnSwitch(ui_QuestionFive_Btn[1], true);
    }

    void QuestionFive_Three_Click(GameObject obj)
    {
        vSe.SelectExample(4, 2);
        QuizBtnSwitch(ui_QuestionFive_Btn[2], true);
    }

    void QuestionFive_Four_Click(GameObject obj)
    {
        vSe.SelectExample(4, 3);
        QuizBtnSwitch(ui_QuestionFive_Btn[3], true);
    }

    #endregion

    /// <summary>
    /// GetComponents reads only the tweens on the button itself, not on its children. A button with
    /// none is skipped silently, and forward false plays each tween in reverse.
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
