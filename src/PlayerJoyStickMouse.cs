/*
 * Drives the player from a GUITexture joystick, using touch on Android and iOS and the mouse
 * elsewhere; Space requests a jump and D an attack. Each frame Update decides whether the knob is
 * held. moveJoyStick then places the knob and chooses a clip and speed, and moveHorseWithRotation
 * turns the player and moves its CharacterController straight ahead or back. Jump and attack go
 * through flags that become coroutines, which hold off other clips while they play.
 */
using UnityEngine;
using System.Collections;

public class PlayerJoyStickMouse : MonoBehaviour {

    public Transform player;
    public bool isMovingBackWard;
    public GameObject playerObj;
    public GameObject MainCamera;
    Vector3 joystickOrigionalpos;
    Vector3 joyDelta;
    float speed = 1;
    public float playerSpeed = 0.5f;
    public float maxJoyDelta = 0.05f;
    Transform joyTrans;
    public bool isJoyStickTouched;
    float distanceSpeed;
    /// <summary>
    /// Start overwrites both arrays, so values set on these public fields beforehand are replaced.
    /// </summary>
    public string[] AnimationClipsIdle;
    public string[] AnimationClipsWalk;
    public string jumpAnimation;

    /// <summary>
    /// Screen position of the touch that hit the texture. On Android and iOS, moveJoyStick reads
    /// this instead of the mouse.
    /// </summary>
    Vector3 TouchPosition;
    CharacterController controller;

    /// <summary>
    /// The finger holding the joystick. It is set to -1 when that finger's touch ends.
    /// </summary>
    int fingerId;

    AudioScript mAudioScript;
    /// <summary>
    /// Starting at 1 makes runIdleAnim use clips 1, 2, 1, 2 in turn.
    /// </summary>
    public int animIndex = 1;

    bool isJumping;
    bool once;
    bool once_ani;
    bool isAttacking;
    string previous_State_ani;
    // Use this for initialization
    void Start()
    {

        joyTrans = transform;
        joystickOrigionalpos = transform.position;
        controller = player.gameObject.GetComponent<CharacterController>();

        AnimationClipsIdle = new string[] { "idle", "idle", "idle" };
        AnimationClipsWalk = new string[] { "walk", "run", "walk2" };
        jumpAnimation = "Jump";
        mAudioScript = GameObject.Find("HudCamera").GetComponent<AudioScript>();
        controller = player.GetComponent<CharacterController>();


    }

    public void isJumping_call_anim()
    {
        once = true;
    }
    IEnumerator call_jump_animation()
    {
        isJumping = true;
        player.animation.Play(jumpAnimation);
        // Half a second into the clip the player is lifted by 0.67. The coroutine then waits the
        // full Jump clip length before restoring previous_State_ani, or idle if none was recorded.
        yield return new WaitForSeconds(0.5f);
        player.GetComponent<CharacterController>().transform.localPosition = new Vector3(player.position.x, player.position.y + 0.67f, player.position.z);
        yield return new WaitForSeconds(player.animation["Jump"].length);
        if (previous_State_ani != null)
        {
            player.animation.Play(previous_State_ani);
        }
        else
        {
            player.animation.Play(AnimationClipsIdle[2]);
        }
        isJumping = false;
    }
    IEnumerator call_attack_animation()
    {
        // Releases the joystick and blocks walk and idle clips for the attack clip's length.
        isJoyStickTouched = false;
        isAttacking = true;
        player.animation.Play("attack");
        yield return new WaitForSeconds(player.animation["attack"].length);
        if (previous_State_ani != null)
        {
            player.animation.Play(previous_State_ani);
        }
        else
        {
            player.animation.Play(AnimationClipsIdle[2]);
        }
        isAttacking = false;
    }
    public void isAttacking_call_anim()
    {
        once_ani = true;
    }
    // Update is called once per frame
    void Update()
    {

        // Keys only raise the flags that the public methods set. The coroutines then start a few
        // lines below, in this same frame.
        if (Input.GetKeyDown(KeyCode.Space))
        {
            isJumping_call_anim();
        }
        if (Input.GetKeyDown(KeyCode.D))
        {
            isAttacking_call_anim();
        }


        if (once)
        {
            once = false;
            StartCoroutine(call_jump_animation());
        }
        if (once_ani)
        {
            once_ani = false;
            StartCoroutine(call_attack_animation());
        }

        // Because && binds tighter than ||, this branch always runs on Android, and on iOS only
        // while no jump or attack is running. In every other case the mouse branch runs.
        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer && !isJumping && !isAttacking)
        {
            // Check whether somebody touch the joystick
            isJoyStickTouched = false;
            // isJoyStickTouched is cleared each frame and set again only when a touch hits the
            // texture, which records the first such touch. A touch that ends with the recorded
            // fingerId resets the knob and plays idle.
            for (int i = 0; i < Input.touchCount; ++i)
            {
                if (guiTexture != null)
                {
                    if (guiTexture.HitTest(Input.GetTouch(i).position) && !isJoyStickTouched)
                    {
                        TouchPosition = Input.GetTouch(i).position;
                        isJoyStickTouched = true;
                        fingerId = Input.GetTouch(i).fingerId;
                    }
                }
                if (Input.GetTouch(i).phase == TouchPhase.Ended)
                {
                    if (Input.GetTouch(i).fingerId == fingerId)
                    {
                        isJoyStickTouched = false;
                        joyTrans.position = joystickOrigionalpos;
                        fingerId = -1;
                        runIdleAnim();
                    }
                }
            }

        }
        else
        {
            // Check if mouse is touching the joystick

            if (Input.GetMouseButtonDown(0))
            {
                // A mouse press grabs the joystick only when the cursor is over the texture. A
                // release anywhere resets the knob and plays idle.
                if (guiTexture != null)
                {
                    if (guiTexture.HitTest(Input.mousePosition))
                    {
                        isJoyStickTouched = true;
                        StaticVariables.isTouchPressed = true;
                    }
                }
            }
            else if (Input.GetMouseButtonUp(0))
            { // move joystick back to its OrigionalPosition
                isJoyStickTouched = false;
                joyTrans.position = joystickOrigionalpos;
                StaticVariables.isTouchPressed = false;
                runIdleAnim();
            }

        }

        if (isJoyStickTouched)
        {
            // Screen.width / 4 is integer division. On a 1920-pixel-wide screen the mouse must
            // stay at x < 480, or the knob is released and idle plays.
            if (Input.mousePosition.x < Screen.width / 4)
            {
                joyTrans.position = moveJoyStick();
                moveHorseWithRotation();
            }
            else
            {
                isJoyStickTouched = false;
                joyTrans.position = joystickOrigionalpos;
                runIdleAnim();
            }
        }
    }

    Vector3 moveJoyStick()
    {
        // Mouse pixels become 0 to 1 screen fractions to match the knob origin. On Android and iOS
        // the captured TouchPosition replaces them.
        float x = Input.mousePosition.x / Screen.width;
        float y = Input.mousePosition.y / Screen.height;

        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
        {
            x = TouchPosition.x / Screen.width;
            y = TouchPosition.y / Screen.height;
        }
        // Offsets longer than maxJoyDelta are scaled down to it. With the default 0.05, a raw
        // offset of (0.06, 0.08), of length 0.1, becomes (0.03, 0.04).
        Vector3 tempJoyPos = Vector3.ClampMagnitude(new Vector3(x - joystickOrigionalpos.x, y - joystickOrigionalpos.y, 0), maxJoyDelta) + joystickOrigionalpos;
        joyDelta = new Vector3(-1.0f * (tempJoyPos.y - joystickOrigionalpos.y), 0, tempJoyPos.x - joystickOrigionalpos.x);

        distanceSpeed = Vector3.Distance(tempJoyPos, joystickOrigionalpos);
        // This uses the knob position from the previous frame. Below y 0.11 the knob counts as
        // pulled back.
        if (joyTrans.position.y < 0.11)
        {
            isMovingBackWard = true;
        }
        else
            isMovingBackWard = false;

        // With the default maxJoyDelta of 0.05, the clamped distance never exceeds 0.07. So only
        // clip 2 at speed 2 (below 0.04 or pulled back) and clip 0 at speed 1.5 (0.04 to 0.05)
        // occur.
        if (distanceSpeed < 0.04 || isMovingBackWard)
        {
            speed = 2;
            runWalkAnim(2);
        }
        else if (distanceSpeed >= 0.04 && distanceSpeed <= 0.07)
        {
            speed = 1.5f;
            runWalkAnim(0);
        }
        else if (distanceSpeed > 0.07)
        {
            speed = 3;
            runWalkAnim(1);
        }
        return tempJoyPos;
    }


    /// <summary>
    /// previous_State_ani is always updated. Unlike walking, animIndex advances here even while a
    /// jump or attack blocks playback.
    /// </summary>
    public void runIdleAnim()
    {
        previous_State_ani = AnimationClipsIdle[animIndex];
        if (!isJumping && !isAttacking)
        {
            player.animation.Play(AnimationClipsIdle[animIndex]);
        }
        animIndex++;
        if (animIndex > 2)
        {
            animIndex = 1;
        }
    }
    /// <summary>
    /// Stores the requested clip so a finishing jump or attack resumes it. The clip plays now only
    /// if neither is running.
    /// </summary>
    public void runWalkAnim(int animIndexX)
    {
        previous_State_ani = AnimationClipsWalk[animIndexX];
        if (!isJumping && !isAttacking)
        {
            player.animation.Play(AnimationClipsWalk[animIndexX]);
        }
    }

    /// <summary>
    /// Rotation uses the horizontal offset: a joyDelta.z of 0.02 at speed 2 turns an upright player
    /// 0.4 degrees. Movement ignores the vertical offset. Pulled back moves the player backward at
    /// 10 units per second. Otherwise it moves forward at playerSpeed times speed, which is 0.5 *
    /// 1.5 = 0.75 units per second with the defaults in the middle band.
    /// </summary>
    public void moveHorseWithRotation()
    {
        player.Rotate(player.up * joyDelta.z * speed * 10.0f);

        if (isMovingBackWard)
        {
            controller.Move(player.TransformDirection(Vector3.forward * Time.deltaTime * 10 * -1));
        }
        else
        {
            controller.Move(player.TransformDirection(Vector3.forward * Time.deltaTime * playerSpeed * speed));
        }
    }
}
