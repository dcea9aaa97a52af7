/*
 * Turns a click on a quiz answer button into a call to the section script's SelectExample with a
 * fixed question index and example index, then moves the highlight to that button. Start looks up
 * the section script and binds one handler per button. QuestionMenu, called from outside, shows or
 * hides one question panel together with the catalogue toggle, and highlights or clears the first
 * button of that panel. The highlight lives in the single shared field curActiveBtn. QuizBtnSwitch
 * reverses the tweens on that button before playing the new button's tweens forward, so it only
 * ever tracks one button across all panels.
 */
using UnityEngine;

/// <summary>
/// Wires the NGUI buttons of each question panel to vSo.SelectExample and keeps one highlighted
/// button across all panels. It needs a RALVOVELSectionOne on the same GameObject.
/// </summary>
public class RALVOVELSecOneMenu : MonoBehaviour
{

    // Reference to the main Section One script
    RALVOVELSectionOne vSo;

    // Different question menus

    public GameObject ui_CatalogueToggle;

    /// <summary>
    /// Each panel is paired with a button array, and Start reads fixed indices from these arrays.
    /// So in the inspector ui_QuestionOne_Btn needs at least 16 entries, Two 4, Three 2, Four 13,
    /// Five 2, Seven 3, Eight 5 and Nine 2. Otherwise Start throws IndexOutOfRangeException and
    /// stops binding the remaining buttons.
    /// </summary>
    public GameObject ui_QuestionOne;
    public GameObject[] ui_QuestionOne_Btn;

    public GameObject ui_QuestionTwo;
    public GameObject[] ui_QuestionTwo_Btn;

    public GameObject ui_QuestionThree;
    public GameObject[] ui_QuestionThree_Btn;

    public GameObject ui_QuestionFour;
    public GameObject[] ui_QuestionFour_Btn;

    public GameObject ui_QuestionFive;
    public GameObject[] ui_QuestionFive_Btn;

    /// <summary>
    /// The panel names run one ahead of the zero-based question index used by QuestionMenu and
    /// SelectExample: One is 0, Five is 4, Seven is 6, Nine is 8. Index 5 has no panel field.
    /// </summary>
    public GameObject ui_QuestionSeven; // Six yielded nothing...
    public GameObject[] ui_QuestionSeven_Btn;

    public GameObject ui_QuestionEight;
    public GameObject[] ui_QuestionEight_Btn;

    public GameObject ui_QuestionNine;
    public GameObject[] ui_QuestionNine_Btn;

    /// <summary>
    /// The button whose tweens were last played forward, or null when nothing is highlighted. Only
    /// QuizBtnSwitch writes it, and it is the button that gets reversed on the next switch or when
    /// a panel is hidden.
    /// </summary>
    GameObject curActiveBtn;

	/// <summary>
	/// Runs once before the first frame, caching the section script and binding every button. Each
	/// onClick is assigned with =, which replaces any delegate already on that listener rather than
	/// adding to it. UIEventListener.Get adds a listener component to a button that has none.
	/// </summary>
	void Start ()
    {
        // Set the reference to the main Section One script.
        vSo = this.gameObject.GetComponent<RALVOVELSectionOne>();

        // Set the button event handlers (man this is ugly...)

        // Question One
        UIEventListener.Get(ui_QuestionOne_Btn[0]).onClick = QuestionOne_One_Click;
        // Button i of Question One is bound to the handler that calls SelectExample(0, i). The
        // handler names count from one, so QuestionOne_Sixteen_Click handles index 15.
        UIEventListener.Get(ui_QuestionOne_Btn[1]).onClick = QuestionOne_Two_Click;
        UIEventListener.Get(ui_QuestionOne_Btn[2]).onClick = QuestionOne_Three_Click;
        UIEventListener.Get(ui_QuestionOne_Btn[3]).onClick = QuestionOne_Four_Click;
        UIEventListener.Get(ui_QuestionOne_Btn[4]).onClick = QuestionOne_Five_Click;
        UIEventListener.Get(ui_QuestionOne_Btn[5]).onClick = QuestionOne_Six_Click;
        UIEventListener.Get(ui_QuestionOne_Btn[6]).onClick = QuestionOne_Seven_Click;
        UIEventListener.Get(ui_QuestionOne_Btn[7]).onClick = QuestionOne_Eight_Click;
        UIEventListener.Get(ui_QuestionOne_Btn[8]).onClick = QuestionOne_Nine_Click;
        UIEventListener.Get(ui_QuestionOne_Btn[9]).onClick = QuestionOne_Ten_Click;
        UIEventListener.Get(ui_QuestionOne_Btn[10]).onClick = QuestionOne_Eleven_Click;
        UIEventListener.Get(ui_QuestionOne_Btn[11]).onClick = QuestionOne_Twelve_Click;
        UIEventListener.Get(ui_QuestionOne_Btn[12]).onClick = QuestionOne_Thirteen_Click;
        UIEventListener.Get(ui_QuestionOne_Btn[13]).onClick = QuestionOne_Fourteen_Click;
        UIEventListener.Get(ui_QuestionOne_Btn[14]).onClick = QuestionOne_Fifteen_Click;
        UIEventListener.Get(ui_QuestionOne_Btn[15]).onClick = QuestionOne_Sixteen_Click;

        // Question Two
        UIEventListener.Get(ui_QuestionTwo_Btn[0]).onClick = QuestionTwo_One_Click;
        UIEventListener.Get(ui_QuestionTwo_Btn[1]).onClick = QuestionTwo_Two_Click;
        UIEventListener.Get(ui_QuestionTwo_Btn[2]).onClick = QuestionTwo_Three_Click;
        UIEventListener.Get(ui_QuestionTwo_Btn[3]).onClick = QuestionTwo_Four_Click;

        // Question Three
        UIEventListener.Get(ui_QuestionThree_Btn[0]).onClick = QuestionThree_One_Click;
        UIEventListener.Get(ui_QuestionThree_Btn[1]).onClick = QuestionThree_Two_Click;

        // Question Four
        UIEventListener.Get(ui_QuestionFour_Btn[0]).onClick = QuestionFour_One_Click;
        UIEventListener.Get(ui_QuestionFour_Btn[1]).onClick = QuestionFour_Two_Click;
        UIEventListener.Get(ui_QuestionFour_Btn[2]).onClick = QuestionFour_Three_Click;
        UIEventListener.Get(ui_QuestionFour_Btn[3]).onClick = QuestionFour_Four_Click;
        UIEventListener.Get(ui_QuestionFour_Btn[4]).onClick = QuestionFour_Five_Click;
        UIEventListener.Get(ui_QuestionFour_Btn[5]).onClick = QuestionFour_Six_Click;
        UIEventListener.Get(ui_QuestionFour_Btn[6]).onClick = QuestionFour_Seven_Click;
        UIEventListener.Get(ui_QuestionFour_Btn[7]).onClick = QuestionFour_Eight_Click;
        UIEventListener.Get(ui_QuestionFour_Btn[8]).onClick = QuestionFour_Nine_Click;
        UIEventListener.Get(ui_QuestionFour_Btn[9]).onClick = QuestionFour_Ten_Click;
        UIEventListener.Get(ui_QuestionFour_Btn[10]).onClick = QuestionFour_Eleven_Click;
        UIEventListener.Get(ui_QuestionFour_Btn[11]).onClick = QuestionFour_Twelve_Click;
        UIEventListener.Get(ui_QuestionFour_Btn[12]).onClick = QuestionFour_Thirteen_Click;

        // Question Five
        UIEventListener.Get(ui_QuestionFive_Btn[0]).onClick = QuestionFive_One_Click;
        UIEventListener.Get(ui_QuestionFive_Btn[1]).onClick = QuestionFive_Two_Click;

        // Question Seven
        UIEventListener.Get(ui_QuestionSeven_Btn[0]).onClick = QuestionSeven_One_Click;
        // Question Seven's handlers pass question index 6 to SelectExample, matching case 6 of
        // QuestionMenu.
        UIEventListener.Get(ui_QuestionSeven_Btn[1]).onClick = QuestionSeven_Two_Click;
        UIEventListener.Get(ui_QuestionSeven_Btn[2]).onClick = QuestionSeven_Three_Click;

        // Question Eight
        UIEventListener.Get(ui_QuestionEight_Btn[0]).onClick = QuestionEight_One_Click;
        UIEventListener.Get(ui_QuestionEight_Btn[1]).onClick = QuestionEight_Two_Click;
        UIEventListener.Get(ui_QuestionEight_Btn[2]).onClick = QuestionEight_Three_Click;
        UIEventListener.Get(ui_QuestionEight_Btn[3]).onClick = QuestionEight_Four_Click;
        UIEventListener.Get(ui_QuestionEight_Btn[4]).onClick = QuestionEight_Five_Click;

        // Question Nine
        UIEventListener.Get(ui_QuestionNine_Btn[0]).onClick = QuestionNine_One_Click;
        UIEventListener.Get(ui_QuestionNine_Btn[1]).onClick = QuestionNine_Two_Click;
    }

    // Enables the given question UI group
    public void QuestionMenu(int question, bool enable)
    {
        // question is the zero-based question index, not the number in a panel's name. Values
        // outside 0 to 10 match no case and change nothing. Cases 5 and 9 also change nothing.
        switch (question)
        {
            // Question One
            case 0:
                // Each panel case runs in the same order: panel, then catalogue toggle, then
                // highlight. For example, case 0 with enable true activates the Question One panel
                // and the toggle, reverses any earlier highlight, and plays the first button's
                // tweens forward.
                EnableQuestionMenu(ui_QuestionOne, enable);
                // The catalogue toggle is one object shared by every case, so its state follows
                // the most recent call, whichever panel that call named.
                ui_CatalogueToggle.SetActive(enable);
                // With enable false, QuizBtnSwitch ignores the button passed here and reverses
                // whatever button is currently highlighted, which may belong to another panel.
                QuizBtnSwitch(ui_QuestionOne_Btn[0], enable);
                break;

            // Question Two
            case 1:
                EnableQuestionMenu(ui_QuestionTwo, enable);
                ui_CatalogueToggle.SetActive(enable);
                QuizBtnSwitch(ui_QuestionTwo_Btn[0], enable);
                break;

            // Question Three
            case 2:
                EnableQuestionMenu(ui_QuestionThree, enable);
                ui_CatalogueToggle.SetActive(enable);
                QuizBtnSwitch(ui_QuestionThree_Btn[0], enable);
                break;

            // Question Four
            case 3:
                EnableQuestionMenu(ui_QuestionFour, enable);
                ui_CatalogueToggle.SetActive(enable);
                QuizBtnSwitch(ui_QuestionFour_Btn[0], enable);
                break;

            // Question Five
            case 4:
                EnableQuestionMenu(ui_QuestionFive, enable);
                ui_CatalogueToggle.SetActive(enable);
                QuizBtnSwitch(ui_QuestionFive_Btn[0], enable);
                break;

            // Question Six
            case 5:                
                break;

            // Question Seven
            case 6:
                EnableQuestionMenu(ui_QuestionSeven, enable);
                ui_CatalogueToggle.SetActive(enable);
                QuizBtnSwitch(ui_QuestionSeven_Btn[0], enable);
                break;

            // Question Eight
            case 7:
                EnableQuestionMenu(ui_QuestionEight, enable);
                ui_CatalogueToggle.SetActive(enable);
                QuizBtnSwitch(ui_QuestionEight_Btn[0], enable);
                break;

            // Question Nine
            case 8:
                EnableQuestionMenu(ui_QuestionNine, enable);
                ui_CatalogueToggle.SetActive(enable);
                QuizBtnSwitch(ui_QuestionNine_Btn[0], enable);
                break;

            // Question Ten (sort of...)
            case 9:              
                break;

            case 10:
                // Case 10 shows or hides the Question One panel and the toggle like case 0, but
                // leaves the highlight as it was.
                EnableQuestionMenu(ui_QuestionOne, enable);
                ui_CatalogueToggle.SetActive(enable);
                break;
        }
    }



    // Enables the menu given in the parameters.
    void EnableQuestionMenu(GameObject menu, bool enable)
    {
        // An unassigned panel field makes this SetActive throw. Setting a panel to the state it
        // already has leaves it unchanged.
        menu.SetActive(enable);
    }

    // Switchs to a given UI button
    public void QuizBtnSwitch(GameObject newBtn, bool enable)
    {
        // With enable true the steps run in order: reverse the old highlight, play the new one
        // forward, and record it. Clicking the button that is already highlighted reverses and
        // then replays its own tweens, so it ends highlighted.
        if (enable)
        {
            // Unity's bool conversion on a GameObject is false for null and for a destroyed
            // object, so a destroyed button is skipped rather than tweened.
            if (curActiveBtn)
                PlayTween(curActiveBtn, false);

            PlayTween(newBtn, true);
            curActiveBtn = newBtn;
        }

        else
        {
            // With enable false, newBtn is not used at all and the call only clears the current
            // highlight. A second such call finds curActiveBtn null and does nothing.
            if(curActiveBtn)
            {
                PlayTween(curActiveBtn, false);
                curActiveBtn = null;
            }
        }
    }

    // Button events handlers
    #region Button Events

    // Question One
    void QuestionOne_One_Click(GameObject obj)
    {
        // Every handler ignores obj and hardcodes both indices. The example chosen therefore
        // depends on which handler Start bound to the button, not on the clicked object.
        // SelectExample runs before the highlight moves.
        vSo.SelectExample(0, 0);
        QuizBtnSwitch(ui_QuestionOne_Btn[0], true);
    }

    void QuestionOne_Two_Click(GameObject obj)
    {
        vSo.SelectExample(0, 1);
        QuizBtnSwitch(ui_QuestionOne_Btn[1], true);
    }

    void QuestionOne_Three_Click(GameObject obj)
    {
        vSo.SelectExample(0, 2);
        QuizBtnSwitch(ui_QuestionOne_Btn[2], true);
    }

    void QuestionOne_Four_Click(GameObject obj)
    {
        vSo.SelectExample(0, 3);
        QuizBtnSwitch(ui_QuestionOne_Btn[3], true);
    }

    void QuestionOne_Five_Click(GameObject obj)
    {
        vSo.SelectExample(0, 4);
        QuizBtnSwitch(ui_QuestionOne_Btn[4], true);
    }

    void QuestionOne_Six_Click(GameObject obj)
    {
        vSo.SelectExample(0, 5);
        QuizBtnSwitch(ui_QuestionOne_Btn[5], true);
    }

    void QuestionOne_Seven_Click(GameObject obj)
    {
        vSo.SelectExample(0, 6);
        QuizBtnSwitch(ui_QuestionOne_Btn[6], true);
    }

    void QuestionOne_Eight_Click(GameObject obj)
    {
        vSo.SelectExample(0, 7);
        QuizBtnSwitch(ui_QuestionOne_Btn[7], true);
    }

    void QuestionOne_Nine_Click(GameObject obj)
    {
        vSo.SelectExample(0, 8);
        QuizBtnSwitch(ui_QuestionOne_Btn[8], true);
    }

    void QuestionOne_Ten_Click(GameObject obj)
    {
        vSo.SelectExample(0, 9);
        QuizBtnSwitch(ui_QuestionOne_Btn[9], true);
    }

    void QuestionOne_Eleven_Click(GameObject obj)
    {
        // Button 10 maps to example 10; the indices stay zero-based and sequential up to 15.
        vSo.SelectExample(0, 10);
        QuizBtnSwitch(ui_QuestionOne_Btn[10], true);
    }

    void QuestionOne_Twelve_Click(GameObject obj)
    {
        vSo.SelectExample(0, 11);
        QuizBtnSwitch(ui_QuestionOne_Btn[11], true);
    }

    void QuestionOne_Thirteen_Click(GameObject obj)
    {
        vSo.SelectExample(0, 12);
        QuizBtnSwitch(ui_QuestionOne_Btn[12], true);
    }

    void QuestionOne_Fourteen_Click(GameObject obj)
    {
        vSo.SelectExample(0, 13);
        QuizBtnSwitch(ui_QuestionOne_Btn[13], true);
    }
    void QuestionOne_Fifteen_Click(GameObject obj)
    {
        vSo.SelectExample(0, 14);
        QuizBtnSwitch(ui_QuestionOne_Btn[14], true);
    }

    void QuestionOne_Sixteen_Click(GameObject obj)
    {
        vSo.SelectExample(0, 15);
        QuizBtnSwitch(ui_QuestionOne_Btn[15], true);
    }

    // Question Two
    void QuestionTwo_One_Click(GameObject obj)
    {
        // Question Two's buttons call SelectExample(1, i). Because curActiveBtn spans all panels,
        // clicking here also reverses a highlight left on a Question One button.
        vSo.SelectExample(1, 0);
        QuizBtnSwitch(ui_QuestionTwo_Btn[0], true);
    }

    void QuestionTwo_Two_Click(GameObject obj)
    {
        vSo.SelectExample(1, 1);
        QuizBtnSwitch(ui_QuestionTwo_Btn[1], true);
    }

    void QuestionTwo_Three_Click(GameObject obj)
    {
        vSo.SelectExample(1, 2);
        QuizBtnSwitch(ui_QuestionTwo_Btn[2], true);
    }

    void QuestionTwo_Four_Click(GameObject obj)
    {
        vSo.SelectExample(1, 3);
        QuizBtnSwitch(ui_QuestionTwo_Btn[3], true);
    }

    // Question Three
    void QuestionThree_One_Click(GameObject obj)
    {
        // Question Three has two buttons, which call SelectExample(2, 0) and SelectExample(2, 1).
        vSo.SelectExample(2, 0);
        QuizBtnSwitch(ui_QuestionThree_Btn[0], true);
    }

    void QuestionThree_Two_Click(GameObject obj)
    {
        vSo.SelectExample(2, 1);
        QuizBtnSwitch(ui_QuestionThree_Btn[1], true);
    }

    // Question Four
    void QuestionFour_One_Click(GameObject obj)
    {
        // Question Four's thirteen handlers call SelectExample(3, i) for i from 0 to 12, in the
        // same order as the array.
        vSo.SelectExample(3, 0);
        QuizBtnSwitch(ui_QuestionFour_Btn[0], true);
    }

    void QuestionFour_Two_Click(GameObject obj)
    {
        vSo.SelectExample(3, 1);
        QuizBtnSwitch(ui_QuestionFour_Btn[1], true);
    }

    void QuestionFour_Three_Click(GameObject obj)
    {
        vSo.SelectExample(3, 2);
        QuizBtnSwitch(ui_QuestionFour_Btn[2], true);
    }

    void QuestionFour_Four_Click(GameObject obj)
    {
        vSo.SelectExample(3, 3);
        QuizBtnSwitch(ui_QuestionFour_Btn[3], true);
    }

    void QuestionFour_Five_Click(GameObject obj)
    {
        vSo.SelectExample(3, 4);
        QuizBtnSwitch(ui_QuestionFour_Btn[4], true);
    }

    void QuestionFour_Six_Click(GameObject obj)
    {
        vSo.SelectExample(3, 5);
        QuizBtnSwitch(ui_QuestionFour_Btn[5], true);
    }

    void QuestionFour_Seven_Click(GameObject obj)
    {
        vSo.SelectExample(3, 6);
        QuizBtnSwitch(ui_QuestionFour_Btn[6], true);
    }

    void QuestionFour_Eight_Click(GameObject obj)
    {
        vSo.SelectExample(3, 7);
        QuizBtnSwitch(ui_QuestionFour_Btn[7], true);
    }

    void QuestionFour_Nine_Click(GameObject obj)
    {
        vSo.SelectExample(3, 8);
        QuizBtnSwitch(ui_QuestionFour_Btn[8], true);
    }

    void QuestionFour_Ten_Click(GameObject obj)
    {
        vSo.SelectExample(3, 9);
        QuizBtnSwitch(ui_QuestionFour_Btn[9], true);
    }

    void QuestionFour_Eleven_Click(GameObject obj)
    {
        vSo.SelectExample(3, 10);
        QuizBtnSwitch(ui_QuestionFour_Btn[10], true);
    }

    void QuestionFour_Twelve_Click(GameObject obj)
    {
        vSo.SelectExample(3, 11);
        QuizBtnSwitch(ui_QuestionFour_Btn[11], true);
    }

    void QuestionFour_Thirteen_Click(GameObject obj)
    {
        vSo.SelectExample(3, 12);
        QuizBtnSwitch(ui_QuestionFour_Btn[12], true);
    }

    // Question Five
    void QuestionFive_One_Click(GameObject obj)
    {
        // Question Five uses question index 4, the last index before the gap at 5.
        vSo.SelectExample(4, 0);
        QuizBtnSwitch(ui_QuestionFive_Btn[0], true);
    }

    void QuestionFive_Two_Click(GameObject obj)
    {
        vSo.SelectExample(4, 1);
        QuizBtnSwitch(ui_QuestionFive_Btn[1], true);
    }

    // Question Seven
    void QuestionSeven_One_Click(GameObject obj)
    {
        vSo.SelectExample(6, 0);
        QuizBtnSwitch(ui_QuestionSeven_Btn[0], true);
    }

    void QuestionSeven_Two_Click(GameObject obj)
    {
        vSo.SelectExample(6, 1);
        QuizBtnSwitch(ui_QuestionSeven_Btn[1], true);
    }

    void QuestionSeven_Three_Click(GameObject obj)
    {
        vSo.SelectExample(6, 2);
        QuizBtnSwitch(ui_QuestionSeven_Btn[2], true);
    }

    // Question Eight
    void QuestionEight_One_Click(GameObject obj)
    {
        // Question Eight uses question index 7, matching case 7 of QuestionMenu.
        vSo.SelectExample(7, 0);
        QuizBtnSwitch(ui_QuestionEight_Btn[0], true);
    }

    void QuestionEight_Two_Click(GameObject obj)
    {
        vSo.SelectExample(7, 1);
        QuizBtnSwitch(ui_QuestionEight_Btn[1], true);
    }

    void QuestionEight_Three_Click(GameObject obj)
    {
        vSo.SelectExample(7, 2);
        QuizBtnSwitch(ui_QuestionEight_Btn[2], true);
    }

    void QuestionEight_Four_Click(GameObject obj)
    {
        vSo.SelectExample(7, 3);
        QuizBtnSwitch(ui_QuestionEight_Btn[3], true);
    }

    void QuestionEight_Five_Click(GameObject obj)
    {
        vSo.SelectExample(7, 4);
        QuizBtnSwitch(ui_QuestionEight_Btn[4], true);
    }

    // Question Nine
    void QuestionNine_One_Click(GameObject obj)
    {
        // Question Nine uses question index 8, the last panel case that QuestionMenu highlights.
        vSo.SelectExample(8, 0);
        QuizBtnSwitch(ui_QuestionNine_Btn[0], true);
    }

    void QuestionNine_Two_Click(GameObject obj)
    {
        vSo.SelectExample(8, 1);
        QuizBtnSwitch(ui_QuestionNine_Btn[1], true);
    }
    #endregion

    // UI Animations

    void PlayTween(GameObject obj, bool forward)
    {
        // Plays or reverses every UIPlayTween on one button, and serves both to highlight and to
        // clear one.
        UIPlayTween[] tweens;

        // GetComponents returns only the UIPlayTween components on obj itself, not on its
        // children. A button with none yields an empty array, so the loop does nothing.
        tweens = obj.GetComponents<UIPlayTween>();

        for(int i = 0; i < tweens.Length; ++i)
        {
            // Play(true) runs each tween forward and Play(false) runs it in reverse. This is how
            // one set of tweens both highlights and unhighlights a button.
            tweens[i].Play(forward);
        }
    }
}
