using UnityEngine;
using UnityEngine.UI;


namespace TMPro
{
    #region TMP_Text Internal Data Structures
    public struct TagAttribute
    {
        /// <summary>
        /// startIndex and length locate the tag's text.
        /// </summary>
        public int startIndex;
        public int length;
        public int hashCode;
    }

    public struct TMP_SpriteInfo
    {
        /// <summary>
        /// Ties a sprite to the character and the vertex position it replaces.
        /// </summary>
        public int spriteIndex;
        public int characterIndex;
        public int vertexIndex;
    }

    /// <summary>
    /// Structure which contains information about the page(s) which make up a piece of text.
    /// </summary>
    public struct TMP_PageInfo
    {
        /// <summary>
        /// The first and last character indices bound the text on this page.
        /// </summary>
        public int firstCharacterIndex;
        public int lastCharacterIndex;
        public float ascender;
        public float baseLine;
        public float descender;
    }
    #endregion
}
