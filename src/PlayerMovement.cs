/*
 * Camera-relative movement on a CharacterController driven by the Input System. Input callbacks
 * store the move vector and trigger jump or attack. Update refreshes the grounded flag, then moves
 * and turns the player along the camera's flattened axes, and applies gravity through a separate
 * Move call. Animation clips for idle, trot, jump and attack are played directly. PlayerEvents
 * disables and re-enables this component, so OnEnable runs again each time.
 */
using UnityEngine;
using UnityEngine.InputSystem;

public class PlayerMovement : MonoBehaviour
{
    [Header("Movimiento")] 
    public float speed = 5f;
    public float rotationSmoothTime = .1f;

    [Header("Gravedad y salto")] 
    public float gravity = -9.81f;
    public float jumpHeight = 2f;

    [Header("Referencias")] 
    public Transform cameraTransform;

    CharacterController controller;
    Vector2 moveInput;

    float targetRotation;
    float rotationVelocity;

    Vector3 velocity;
    bool isGrounded;
    bool isMoving;

    InputSystem_Actions actions; // Clase generada por Unity Input System
    public Animator anim;

    void Awake()
    {
        controller = GetComponent<CharacterController>();
        anim = GetComponent<Animator>();
    }

    void OnEnable()
    {
        // A new action set with fresh callbacks is built on every enable.
        actions = new InputSystem_Actions();
        actions.Player.Enable();

        actions.Player.Move.performed += ctx => moveInput = ctx.ReadValue<Vector2>();
        actions.Player.Move.canceled  += ctx => moveInput = Vector2.zero;

        actions.Player.Jump.performed += ctx => TryJump();
        actions.Player.Attack.performed += ctx => TryAttack();
    }

    void OnDisable()
    {
        actions.Player.Disable();
    }

    void Update()
    {
        isGrounded = controller.isGrounded;

        // A small downward pull keeps the controller pressed to the ground, so isGrounded keeps
        // reporting contact between frames.
        if (isGrounded && velocity.y < 0)
            velocity.y = -2f;

        HandleMovement();
        ApplyGravity();
    }

    void HandleMovement()
    {
        // Dead zone: input with a magnitude below 0.1 counts as no movement.
        if (moveInput.sqrMagnitude < 0.01f)
        {
            // Idle once on stopping; a standing blow or jump is not cut.
            if (isGrounded && isMoving)
                anim.Play("Rig_Idle");
            isMoving = false;
            return;
        }
        isMoving = true;

        // Forward y Right basados en la camara
        Vector3 forward = cameraTransform.forward;
        forward.y = 0;
        forward.Normalize();

        Vector3 right = cameraTransform.right;
        right.y = 0;
        right.Normalize();

        // Calculamos el movimiento y la rotacion de el player
        Vector3 moveDir = (forward * moveInput.y + right * moveInput.x).normalized;
        // Yaw is measured from +Z, so moving along +X gives 90 degrees.
        targetRotation = Mathf.Atan2(moveDir.x, moveDir.z) * Mathf.Rad2Deg;

        float smoothedRotation = Mathf.SmoothDampAngle(
            transform.eulerAngles.y,
            targetRotation,
            ref rotationVelocity,
            rotationSmoothTime
        );

        transform.rotation = Quaternion.Euler(0f, smoothedRotation, 0f);
        controller.Move(moveDir * speed * Time.deltaTime);

        if (isGrounded && Mathf.Abs(moveDir.x) + Mathf.Abs(moveDir.z) != 0)
        {
            anim.Play("Rig_Trotar");
        }

        else if (isGrounded)
        {
            anim.Play("Rig_Idle");
        }
    }

    void TryJump()
    {
        if (isGrounded)
        {
            // The jump speed is v = sqrt(2·h·|g|); with h = 2 and g = -9.81 that is about 6.26,
            // enough to reach a height of 2 units.
            velocity.y = Mathf.Sqrt(jumpHeight * -2f * gravity);
            anim.Play("Rig_Salto");
        }
    }

    void TryAttack()
    {
        anim.Play("Rig_Golpe");
    }

    void ApplyGravity()
    {
        // Gravity is applied every frame, grounded or not; the -2 reset in Update stops the fall
        // speed from growing while grounded.
        velocity.y += gravity * Time.deltaTime;
        controller.Move(velocity * Time.deltaTime);
    }
}
