using UnityEngine;
using UnityEngine.UI;

namespace TMPro
{
    /// <summary>
    /// Interface for text container used by the text processing functions.
    /// Adds a layer of abstraction and keep Text Processing separate from any specific implementation.
    /// </summary>
    public interface ITextElement
    {
        Material sharedMaterial { get; }

        void Rebuild(CanvasUpdate update);

        /// <summary>
        /// Matches UnityEngine.Object.GetInstanceID, so a Unity object satisfies it with no extra
        /// code.
        /// </summary>
        int GetInstanceID();
    }
}
