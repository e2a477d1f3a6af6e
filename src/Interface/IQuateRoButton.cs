using System;

namespace Resto.Front.Api.QuateRo.Interface
{
    internal interface IQuateRoButton
    {
        /// <summary>
        /// The front's handle of the button; disposing it removes the button.
        /// </summary>
        IDisposable ButtonObj { get; }

        void SetButtonState(bool isChecked, string caption);
    }
}
