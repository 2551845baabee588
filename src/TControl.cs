/*
 * Turns joystick state into player commands each frame and forwards the two button handlers to
 * MY_PLAYER.
 */
using UnityEngine;

public class TControl : MonoBehaviour
{
    /// <summary>
    /// Set by PlayerManger.AddMyPlayer; every handler here assumes it is already assigned.
    /// </summary>
    public static MyPlayer MY_PLAYER;

    bool just_use_key;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

        if (!TJoyStick.is_not_hold)
        {
            if (TJoyStick.IS_USING_TJOYSTICK)
            {
                DoMove(TJoyStick.Get4Way());
            }
            else
            {
                // A squared length below 0.05 means the stick is near center: (0.1, 0.1) gives
                // 0.02 and stops the hero.
                if (Vector2.SqrMagnitude(TJoyStick.OUTPUT_POS) < 0.05f)
                {
                    DoStop();
                }
            }
            return;
        }
    }

    private void DoMove(TJoyStick4Way dir)
    {
        if (dir != TJoyStick4Way.NORMAL)
        {
            MY_PLAYER.Move((TDirection)dir);
        }
    }

    public void DoStop()
    {
        MY_PLAYER.DoStop();
    }

    #region== EVENT HANDLE ==
    public void OnClickBoom()
    {
        MY_PLAYER.Boom();
    }
    public void OnClickNiddle()
    {
        MY_PLAYER.UseKim();
    }
    #endregion

}
