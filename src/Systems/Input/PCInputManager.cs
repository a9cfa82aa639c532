/*
 * Reads the static Input and Time for the right mouse button, mouse motion, joysticks and Cancel.
 * Only the long-Cancel check keeps state, refreshed on each PCUpdate.
 */
using System;
using System.Linq;
using UnityEngine;

namespace PC.PCInput {

    public class PCInputManager : IInputManager, IUpdatable {
        private const int MouseRightButton = 1;
        private const float MouseInteractionThreshold = 0.1f;
        private const float CancelLongDownSeconds = 1f;

        /// <summary>
        /// Time of the last update in which Cancel was not held. It is zero until the first
        /// PCUpdate.
        /// </summary>
        private float CancelLastUpTime;

        public bool IsMouseRightButtonDown => Input.GetMouseButtonDown(MouseRightButton);
        public bool IsMouseRightButtonUp => Input.GetMouseButtonUp(MouseRightButton);
        public bool IsMouseRightButton => Input.GetMouseButton(MouseRightButton);
        /// <summary>
        /// Sums the absolute X and Y values. For example, X 0.06 and Y -0.05 give 0.11, a move;
        /// exactly 0.1 is not.
        /// </summary>
        public bool MouseAxisExceedsInteractionThreshold => Math.Abs(Input.GetAxis("Mouse X")) + Math.Abs(Input.GetAxis("Mouse Y")) > MouseInteractionThreshold;
        /// <summary>
        /// Empty or null names count as no joystick: {"", null} gives false.
        /// </summary>
        public bool IsJoystick => Input.GetJoystickNames().Any(joystickName => !string.IsNullOrEmpty(joystickName));
        /// <summary>
        /// Example: if Cancel was last seen up at t=10, then t=10.75 gives 0.75, false, and t=11
        /// gives true.
        /// </summary>
        public bool IsCancelLongDown => Input.GetButton("Cancel") && Time.unscaledTime - CancelLastUpTime >= CancelLongDownSeconds;

        public void PCUpdate() {
            // Holding Cancel freezes the timestamp, so the gap grows each frame.
            if (!Input.GetButton("Cancel")) {
                CancelLastUpTime = Time.unscaledTime;
            }
        }
    }
}
