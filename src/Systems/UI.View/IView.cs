/*
 * A showable, hideable view raising events and reporting whether it is active.
 */
using System;

namespace PC.UI {

    public interface IView {
        event Action EventShow;
        event Action EventHide;
        void Show();
        void Hide();
        bool IsActiveView();
    }
}
