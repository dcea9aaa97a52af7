/*
 * Moves or rotates one selected part for as long as the plus or minus button is held. The press
 * callbacks only set hold flags, and Update applies one step per frame. SetMoveMethod has to run
 * first: it picks the starting part, tags the parts and resets mode and axis. Without it curObj is
 * null when a button is held.
 */
using UnityEngine;

public class RALVOVELMoveMenu : MonoBehaviour {
    public GameObject[] Btns_Value;
    public GameObject[] Toggle_MoveMethod;
    public GameObject[] Toggle_MoveAxis;

    private GameObject[] obj_MoveObj;

    /// <summary>
    /// Mirror curAxis as one flag per axis and are set and cleared together with it.
    /// </summary>
    private bool flag_Axis_X;
    private bool flag_Axis_Y;
    private bool flag_Axis_Z;

    /// <summary>
    /// True from press to release of the matching button, as reported by onPress.
    /// </summary>
    private bool flag_PlusHold = false;
    private bool flag_MinusHold = false;

    /// <summary>
    /// curMode 0 translates and 1 rotates. curAxis 0, 1 or 2 picks the direction.
    /// </summary>
    private int curMode = 0;
    private int curAxis = 0;

    private Transform curObj;

    /// <summary>
    /// Applied once per frame, so speed depends on frame rate. At 60 fps, 0.01 gives 0.6 units per
    /// second and 1 gives 60 degrees per second.
    /// </summary>
    public float moveSensitivity = 0.01f;
    public float rotateSensitivity = 1f;

    private RALVOVELQuizInfoThree vQt;

	// Use this for initialization
	void Start () {
        UIEventListener.Get(Btns_Value[0]).onPress = MoveValue_Plus;
        UIEventListener.Get(Btns_Value[1]).onPress = MoveValue_Minus;

        UIEventListener.Get(Toggle_MoveMethod[0]).onClick = ToggleMoveReset_Click;
        UIEventListener.Get(Toggle_MoveMethod[1]).onClick = ToggleMoveSwitch_Click;

        UIEventListener.Get(Toggle_MoveAxis[0]).onClick = ToggleAxisX_Click;
        UIEventListener.Get(Toggle_MoveAxis[1]).onClick = ToggleAxisY_Click;
        UIEventListener.Get(Toggle_MoveAxis[2]).onClick = ToggleAxisZ_Click;
	}
	
	// Update is called once per frame
	void Update () {
        // With both buttons held, the two steps cancel: +0.01 then -0.01 gives no net motion.
        if (flag_PlusHold)
        {
            ValuePlus();
        }

        if (flag_MinusHold)
        {
            ValueMinus();
        }
	}

    public void MoveValue_Plus(GameObject obj, bool press)
    {
        flag_PlusHold = press;
    }
    private void ValuePlus()
    {
        if (curMode == 0)
        {
             Move(moveSensitivity);
        }
        else if (curMode == 1)
        {
            Rotate(rotateSensitivity);
        }
    }

    public void MoveValue_Minus(GameObject obj, bool press)
    {
        flag_MinusHold = press;
    }
    private void ValueMinus()
    {
        if (curMode == 0)
        {
            Move(-moveSensitivity);
        }
        else if (curMode == 1)
        {
            Rotate(-rotateSensitivity);
        }
    }

    /// <summary>
    /// Adds along world axes. Any other curAxis value leaves the object unmoved.
    /// </summary>
    public void Move(float value)
    {
        switch (curAxis)
        {
            case 0:
                curObj.position += Vector3.right * value;
                break;
            case 1:
                curObj.position += Vector3.up * value;
                break;
            case 2:
                curObj.position += Vector3.forward * value;
                break;
        }
    }

    /// <summary>
    /// Transform.Rotate with an axis turns in local space by default. curAxis 1 turns about local
    /// forward and 2 about local up, while Move uses up and forward for those values.
    /// </summary>
    public void Rotate(float value)
    {
        switch (curAxis)
        {
            case 0:
                curObj.Rotate(Vector3.right, value);
                break;
            case 1:
                curObj.Rotate(Vector3.forward, value);
                break;
            case 2:
                curObj.Rotate(Vector3.up, value);
                break;
        }
    }

    void ToggleMoveReset_Click(GameObject obj)
    {
        // The reset itself is done by RALVOVELSectionThree on this same GameObject.
        gameObject.GetComponent<RALVOVELSectionThree>().MoveReset();
    }

    void ToggleMoveSwitch_Click(GameObject obj)
    {
        SetMode();
    }

    void ToggleAxisX_Click(GameObject obj)
    {
        // The old toggle is played backwards before the new one plays forward. Clicking the
        // current axis again reverses it and then replays it.
        ExitAxis(curAxis);
        SetAxis(0);
    }
    void ToggleAxisY_Click(GameObject obj)
    {
        ExitAxis(curAxis);
        SetAxis(1);
    }
    void ToggleAxisZ_Click(GameObject obj)
    {
        ExitAxis(curAxis);
        SetAxis(2);
    }

    /// <summary>
    /// Flips between move and rotate. Only the second method toggle is tweened, forward for rotate
    /// and backward for move.
    /// </summary>
    private void SetMode()
    {
        if (curMode == 0)
        {
            PlayTween(Toggle_MoveMethod[1], true);
            curMode = 1;
        }
        else
        {
            PlayTween(Toggle_MoveMethod[1], false);
            curMode = 0;
        }
    }

    private void SetAxis(int axis)
    {
        PlayTween(Toggle_MoveAxis[axis], true);

        curAxis = axis;
        if (axis == 0)
        {
            flag_Axis_X = true;
        }
        else if (axis == 1)
        {
            flag_Axis_Y = true;
        }
        else if (axis == 2)
        {
            flag_Axis_Z = true;
        }
    }

    private void ExitAxis(int axis)
    {
        PlayTween(Toggle_MoveAxis[axis], false);

        if (axis == 0)
        {
            flag_Axis_X = false;
        }
        else if (axis == 1)
        {
            flag_Axis_Y = false;
        }
        else if (axis == 2)
        {
            flag_Axis_Z = false;
        }
    }

    /// <summary>
    /// Resets the panel to move mode on the X axis, with the first part selected. obj has to carry
    /// RALVOVELQuizInfoThree, and its move list needs at least one element.
    /// </summary>
    public void SetMoveMethod(GameObject obj)
    {
        vQt = obj.GetComponent<RALVOVELQuizInfoThree>();
        // Reverses every method and axis toggle, then plays only the first of each forward, so the
        // panel shows move on X.
        for (int i = 0; i < Toggle_MoveMethod.Length; i++)
        {
            PlayTween(Toggle_MoveMethod[i], false);
        }
        PlayTween(Toggle_MoveMethod[0], true);
        flag_Axis_X = true;
        flag_Axis_Y = false;
        flag_Axis_Z = false;
        for (int i = 0; i < Toggle_MoveAxis.Length; i++)
        {
            PlayTween(Toggle_MoveAxis[i], false);
        }
        PlayTween(Toggle_MoveAxis[0], true);

        obj_MoveObj = vQt.GetMoveObj();
        curObj = obj_MoveObj[0].transform;
        for (int i = 0; i < obj_MoveObj.Length; i++)
        {
            // Tags each part "MovePart". curObj starts at the first part.
            obj_MoveObj[i].tag = "MovePart";
        }

        curAxis = 0;
        curMode = 0;
    }

    /// <summary>
    /// Switches the target without checking that it is one of the tagged parts.
    /// </summary>
    public void SetMoveObj(GameObject obj)
    {
        curObj = obj.transform;
    }

    /// <summary>
    /// Clears the axis state only. curMode, curObj and the hold flags keep their values, and no
    /// toggle tween is played back.
    /// </summary>
    public void QuitMoveMethod()
    {
        flag_Axis_X = false;
        flag_Axis_Y = false;
        flag_Axis_Z = false;
        curAxis = 0;
    }

    /// <summary>
    /// Same helper as in the menu: plays every UIPlayTween on the object in the given direction.
    /// </summary>
    private void PlayTween(GameObject obj, bool forward)
    {
        UIPlayTween[] tweens = obj.GetComponents<UIPlayTween>();
        for (int i = 0; i < tweens.Length; i++)
        {
            tweens[i].Play(forward);
        }
    }
}
