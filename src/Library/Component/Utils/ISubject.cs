/*
 * Declares a subject with a readable string State, Attach and Detach for observers, and Notify.
 */
using System;

namespace Lansano.Library.Component.Utils
{
    public interface ISubject
    {
        string State { get; }

        void Attach(IObserver observer);

        void Detach(IObserver observer);

        void Notify(string state);
    }
}
