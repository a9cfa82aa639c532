/*
 * Input queries: right-button edges and hold, mouse motion, joystick presence, and a long Cancel
 * hold.
 */
namespace PC.PCInput {

    public interface IInputManager {
        bool IsMouseRightButtonDown { get; }
        bool IsMouseRightButtonUp { get; }
        bool IsMouseRightButton { get; }
        bool MouseAxisExceedsInteractionThreshold { get; }
        bool IsJoystick { get; }
        bool IsCancelLongDown { get; }
    }
}
