/*
 * Declares an observer that holds a reference to its ISubject and offers Update for change
 * notices.
 */
using System;

namespace Lansano.Library.Component.Utils
{
    public interface IObserver
    {
        ISubject Subject
        {
            get;
            set;
        }

        void Update();

    }
}
