/*
 * A disposable handler with one parameterless Handle method.
 */
using UnityEngine;
using System;

namespace Evtedor.Social.SocialButtonClickHandlers
{
    public interface ISocialButtonClickHandler : IDisposable
    {
        void Handle();
    }
}
