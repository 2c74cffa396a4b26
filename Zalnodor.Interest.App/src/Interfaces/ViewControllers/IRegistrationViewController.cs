using System;
using Zalnodor.Interest.App.ViewControllers;

namespace Zalnodor.Interest.App.Interfaces.ViewControllers
{
    /// <summary>
    /// Interface for controllers used in aktiviranje form
    /// </summary>
    public interface IRegistrationViewController : IViewController
    {
        /// <summary>
        /// Raised once registration completes, so the listener can move on from the activation
        /// form.
        /// </summary>
        event EventHandler OnRegistrationSuccess;
    }
}
