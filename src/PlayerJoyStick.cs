/*
 * Turns touches on this object's GUITexture into a virtual joystick for the player. Update locks
 * onto the first touch that hits the texture and follows that finger by fingerId. Each frame
 * moveJoyStick places the knob and picks a walk clip and speed from how far the knob is pushed,
 * then moveHorseWithRotation turns the player and moves its CharacterController. Jump and attack
 * requests only set flags; Update turns those into coroutines that hold off other clips while they
 * play.
 */
using UnityEngine;
using System.Collections;

public class PlayerJoyStick : MonoBehaviour {

    public Transform player;
    private CharacterController controller;
    public GameObject MainCamera;

    bool isMovingBackWard;

    /// <summary>
    /// This is the knob's position at Start, in the same 0 to 1 screen fractions that moveJoyStick
    /// computes from touches. The knob returns here on release.
    /// </summary>
    Vector3 joystickOrigionalpos;
    /// <summary>
    /// Knob offset remapped for movement: x holds the negated vertical offset and z the horizontal
    /// offset.
    /// </summary>
    Vector3 joyDelta;

    float speed = 1;
    public float playerSpeed = 0.5f;
    public float maxJoyDelta = 0.05f;
    Transform joyTrans;

    public bool isJoyStickTouched;
    /// <summary>
    /// Index of the tracked touch in this frame's touch list, or -1 when there is none.
    /// </summary>
    int touchToWatch = -1;
    int fingerId;
    float distanceSpeed;
    string[] AnimationClipsIdle;
    string[] AnimationClipsWalk;

    AudioScript mAudioScript;

    /// <summary>
    /// runIdleAnim steps this index through 2, 1, 2, 1.
    /// </summary>
    int animIndex=2;

    public bool isWallAppear;

    bool isJumping;
    bool once;
    bool once_ani;
    bool isAttacking;
    string previous_State_ani;
    /// <summary>
    /// This only sets a flag. Update starts the jump on its next run, so several calls in one frame
    /// start one jump.
    /// </summary>
    public void isJumping_call_anim()
    {
        once = true;
    }
    /// <summary>
    /// While isJumping is true, runIdleAnim and runWalkAnim still record previous_State_ani but do
    /// not replace the Jump clip. The recorded clip, or idle if none was recorded, is replayed when
    /// the jump ends.
    /// </summary>
    IEnumerator call_jump_animation()
    {
        isJumping = true;
        GameObject.Find("Dog_woof").GetComponent<AudioSource>().Play();
        player.animation.Play("Jump");
        yield return new WaitForSeconds(0.1f);
        player.GetComponent<CharacterController>().transform.localPosition = new Vector3(player.position.x, player.position.y + 1.0f, player.position.z);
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
    
    /// <summary>
    /// Dropping the joystick makes Update look for a fresh touch on the texture. isAttacking then
    /// blocks other clips for the attack clip's length.
    /// </summary>
    IEnumerator call_attack_animation()
    {
        isJoyStickTouched = false;
        isAttacking = true;
        GameObject.Find("Dog_woof").GetComponent<AudioSource>().Play();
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

	void Start () {
        joyTrans = transform;
        joystickOrigionalpos = transform.position;
        controller = player.gameObject.GetComponent<CharacterController>();

        AnimationClipsIdle = new string[] { "idle", "idle", "idle" };
        AnimationClipsWalk = new string[] { "walk", "run", "walk" };
        mAudioScript = GameObject.Find("HudCamera").GetComponent<AudioScript>();
        controller = player.GetComponent<CharacterController>();
    }

	// Update is called once per frame
	void Update () {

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
        
        // While game_Pause is set, touches are neither grabbed nor followed, but the jump and
        // attack requests above still run.
        if (!StaticVariables.game_Pause)
        {
            // The first touch, by index, whose position hits the GUITexture becomes the tracked
            // finger. Without a GUITexture nothing can be grabbed.
            if (Input.touchCount > 0 && !isJoyStickTouched)
            {
                for (int i = 0; i < Input.touchCount; ++i)
                {
                    if (guiTexture != null)
                    {
                        if (guiTexture.HitTest(Input.GetTouch(i).position))
                        {
                            isJoyStickTouched = true;
                            StaticVariables.isTouchPressed = true;
                            touchToWatch = i;
                            fingerId = Input.GetTouch(i).fingerId;
                            break;
                        }
                    }
                }
            }
            else
            {
                // When every finger has lifted while the joystick was held, the knob goes back to
                // its origin and idle plays.
                if (Input.touchCount == 0 && isJoyStickTouched)
                {
                    isJoyStickTouched = false;
                    StaticVariables.isTouchPressed = false;
                    joyTrans.position = joystickOrigionalpos;
                    touchToWatch = -1;
                    runIdleAnim();
                }
            }
            if (isJoyStickTouched && Input.touchCount > 0)
            {
                // The tracked touch is found again by its fingerId, since its index moves when an
                // earlier finger lifts. Lifting it, or moving it past a quarter of the screen width,
                // lets the joystick go.
                touchToWatch = -1;
                for (int i = 0; i < Input.touchCount; ++i)
                {
                    if (Input.GetTouch(i).fingerId == fingerId)
                    {
                        touchToWatch = i;
                    }
                }
                // Screen.width / 4 is integer division. On a 1080-pixel-wide screen the tracked
                // touch must stay at x < 270 or the joystick is released.
                if (touchToWatch >= 0 && Input.GetTouch(touchToWatch).position.x < Screen.width / 4)
                {
                    joyTrans.position = moveJoyStick();
                    moveHorseWithRotation();
                }
                else
                {
                    isJoyStickTouched = false;
                    StaticVariables.isTouchPressed = false;
                    joyTrans.position = joystickOrigionalpos;
                    touchToWatch = -1;
                    runIdleAnim();
                }
            }
        }
	}
    Vector3 moveJoyStick()
    {
        // Touch pixels are turned into 0 to 1 screen fractions so they compare with the knob's
        // origin.
        float x = Input.GetTouch(touchToWatch).position.x / Screen.width;
        float y = Input.GetTouch(touchToWatch).position.y / Screen.height;

        // Offsets longer than maxJoyDelta are scaled down to it. With the default 0.05, an offset
        // of 0.03 right and 0.08 up (length about 0.094) becomes about 0.016 right and 0.042 up.
        Vector3 tempJoyPos = Vector3.ClampMagnitude(new Vector3(x - joystickOrigionalpos.x, y - joystickOrigionalpos.y, 0), maxJoyDelta) + joystickOrigionalpos;
        joyDelta = new Vector3(-1.0f * (tempJoyPos.y - joystickOrigionalpos.y), 0, tempJoyPos.x - joystickOrigionalpos.x);

        distanceSpeed = Vector3.Distance(tempJoyPos, joystickOrigionalpos);
        // This reads the knob position set in the previous frame, not tempJoyPos. A knob below y
        // 0.11 counts as pulled back.
        if (joyTrans.position.y < 0.11)
        {
            isMovingBackWard = true;
        }
        else
            isMovingBackWard = false;

        // Because the offset is clamped, the band above 0.07 can be reached only when maxJoyDelta
        // exceeds 0.07. With 0.05, distances below 0.04 choose clip 2 and distances from 0.04 to
        // 0.05 choose clip 0.
        if (distanceSpeed < 0.04 || isMovingBackWard)
        {
            speed = 3;
            runWalkAnim(2);
        }
        else if (distanceSpeed >= 0.04 && distanceSpeed <= 0.07)
        {
            speed = 2f;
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
    /// The idle clip is recorded even during a jump or attack, so it resumes afterwards. animIndex
    /// advances only when the clip actually plays.
    /// </summary>
    public void runIdleAnim()
    {
        previous_State_ani = AnimationClipsIdle[animIndex];
        if (!isJumping && !isAttacking)
        {
            player.animation.Play(AnimationClipsIdle[animIndex]);
            animIndex++;
            if (animIndex > 2)
            {
                animIndex = 1;
            }
        }
    }
    /// <summary>
    /// animIndexX must be 0 to 2. moveJoyStick passes 0 for the middle band, 1 above 0.07, and 2
    /// for short or backward pushes.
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
    /// The -1 factor makes a knob pushed up, which gives a negative joyDelta.x, move the player
    /// forward. For an upright player, a joyDelta.z of 0.02 at speed 3 turns it 0.02 * 3 * 15 = 0.9
    /// degrees this frame.
    /// </summary>
    public void moveHorseWithRotation()
    {
        player.Rotate(player.up * joyDelta.z * speed * 15.0f);
        
        controller.Move((player.forward * joyDelta.x - player.right * joyDelta.z) * playerSpeed * Time.deltaTime * -1.0f * speed*10);        
    }
}
