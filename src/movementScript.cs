using UnityEngine;

public class movementScript : MonoBehaviour
{
    private float Steer; //poznavanje smjera lijevo-desno
    private float Up; //poznavanje smjera gore-dolje
    private float forwardMov; //poznavanje smjera prema naprijed
    private bool Left; //proovjeravamo da li je lik skrenuo lijevo i reagujemo u skladu sa tim
    private bool Right; //proovjeravamo da li je lik skrenuo desno i reagujemo u skladu sa tim

    private Animator Helicopter;
    public float speed = 30f;
    private CharacterController controller;
    private bool isGrounded = true;
    public Vector3 moveDir = Vector3.zero;

    // Use this for initialization
    void Start()
    {
        controller = gameObject.GetComponent<CharacterController>();
        Helicopter = gameObject.transform.GetChild(0).GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        // Axis gains are 2 sideways, 10 vertical and 30 forward, in units per second times speed;
        // Time.deltaTime is applied once, at Move. With speed 30, full forward moves 30*30 = 900
        // units a second at any frame rate.
        moveDir = new Vector3(Steer * 2f, Up * 10f, forwardMov * 30f);

        // Converts local to world axes, so forward follows the helicopter's current yaw.
        moveDir = transform.TransformDirection(moveDir);
        moveDir *= speed;

        controller.Move(moveDir * Time.deltaTime);

        // Right is checked first. Stir never sets both flags, and the turn rate is 10 degrees per
        // second.
        if (Right == true)
        {
            transform.Rotate(Vector3.up * Time.deltaTime * 10);
        }

        else if (Left == true)
        {
            transform.Rotate(Vector3.down * Time.deltaTime * 10);
        }
    }

    /// <summary>
    /// Only -1, 0 and 1 change the animator and turn flags. Any other value still sets Steer and
    /// drifts sideways. On the ground, steering is forced to zero.
    /// </summary>
    public void Stir(float steer) //poziva se sa posebne skripte CapsuleMoveHelicopter
    {
        if (!isGrounded)
        {
            Steer = steer;
            // Also clears For, so the forward tilt stops while turning.
            if (Steer == 1)
            {
                Helicopter.SetBool("For", false);
                Helicopter.SetBool("Left", false);
                Helicopter.SetBool("Right", true);
                Left = false;
                Right = true;
            }
            else if (Steer == 0)
            {
                Helicopter.SetBool("Right", false);
                Helicopter.SetBool("Left", false);
                Left = false;
                Right = false;
            }
            else if (Steer == -1)
            {
                Helicopter.SetBool("For", false);
                Helicopter.SetBool("Right", false);
                Helicopter.SetBool("Left", true);
                Right = false;
                Left = true;
            }
        }
        else if (isGrounded)
        {
            Steer = 0;
            //ne smije se s zemlje pomjerati na lijevu i desnu stranu
            Helicopter.SetBool("Right", false);
            Helicopter.SetBool("Left", false);
            Left = false;
            Right = false;
        }
    }

    /// <summary>
    /// Backward (-1) sets forwardMov without touching the animator. On the ground only forwardMov
    /// is zeroed, and animator flags stay as they were.
    /// </summary>
    public void Forward(float Forward) //PozivaSe Sa CapsuleMoveHelicopter
    {
        if (!isGrounded)
        {
            if (Forward == 1)
            {
                forwardMov = Forward;
                Helicopter.SetBool("For", true);
            }
            else if (Forward == 0)
            {
                Helicopter.SetBool("For", false);
                forwardMov = 0;
            }

            if (Forward == -1)
            {
                forwardMov = Forward;
            }
        }
        else if (isGrounded)
        {
            //ne smije se s zemlje pomjerati na prednju i natrag stranu
            forwardMov = 0;
        }
    }

    /// <summary>
    /// Climb and sink are accepted while grounded so the helicopter can take off. Release (0) is
    /// ignored on the ground, leaving Up and the rotor flags unchanged.
    /// </summary>
    public void InAir(float up) //PozivaSe Sa CapsuleMoveHelicopter
    {
        if (up == 1)
        {
            //ide gore
            Up = up;
            // RotationScript checks SpeedUp before SpeedLow, so climbing overrides a wind-down.
            RotationScript.SpeedUp = true;
        }
        else if (up == -1)
        {
            //ide dole
            Up = up;
        }
        else if (up == 0 && (!isGrounded))
        {
            Up = 0;
            RotationScript.SpeedUp = false;
            RotationScript.SpeedLow = false;
        }
    }
    /// <summary>
    /// Grounding depends on a trigger tagged "Ground". isGrounded starts true, so steering and
    /// forward stay locked until the first exit.
    /// </summary>
    void OnTriggerEnter(Collider othr)
    {
        if (othr.gameObject.tag == "Ground")
        {//ako je lik na zemlji
            print("GroundTrigger");
            isGrounded = true;
            RotationScript.SpeedLow = true;
        }
    }

    void OnTriggerExit(Collider othr)
    {
        if (othr.gameObject.tag == "Ground")
        {//ako je lik "napustio" zemlju
            print("GroundExit");
            isGrounded = false;
        }
    }
}
