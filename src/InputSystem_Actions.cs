using UnityEngine.InputSystem;

// Stands for the class that Unity's Input System generates from the project's actions asset:
// only the Player map and the actions that PlayerMovement uses.
public class InputSystem_Actions
{
    public PlayerActions Player { get; } = new PlayerActions();

    public class PlayerActions
    {
        public InputAction Move { get; } = new InputAction("Move");
        public InputAction Jump { get; } = new InputAction("Jump");
        public InputAction Attack { get; } = new InputAction("Attack");

        public void Enable()
        {
            Move.Enable();
            Jump.Enable();
            Attack.Enable();
        }

        public void Disable()
        {
            Move.Disable();
            Jump.Disable();
            Attack.Disable();
        }
    }
}
