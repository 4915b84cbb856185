using UnityEngine;

namespace SimpleSpritePacker {
    /// <summary>
    /// Sorted by name through CompareTo.
    /// </summary>
    [System.Serializable]
    public class SPSpriteInfo: System.IComparable<SPSpriteInfo> {
        /// <summary>
        /// gambar yang di pakai untuk dipotong jadi sprite jika berbentu Texture, 
        /// atau gambar dasar untuk di target jadi bahan packing jika berbentuk Sprite.
        /// jika null. 
        ///     - terkena targetSprite hilang
        /// maka sprite akan jadi hilang
        /// </summary>
        public Object source;
        /// <summary>
        /// sprite yang menjadi target di packing
        /// </summary>
        public Sprite targetSprite;

        /// <summary>
        /// Prefers the packed sprite's name, then the source's, then an empty string.
        /// </summary>
        public string name {
            get {
                if (targetSprite != null) {
                    return targetSprite.name;
                }
                if (source != null) {
                    return source.name;
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Uses the source when present. A source that is neither Texture2D nor Sprite returns zero
        /// and does not fall back to targetSprite.
        /// </summary>
        public Vector2 sizeForComparison {
            get {
                if (source != null) { //ada yg unload
                    if (source is Texture2D) {
                        return new Vector2(((Texture2D)source).width, ((Texture2D)source).height);
                    }
                    if (source is Sprite) {
                        return ((Sprite)source).rect.size;
                    }
                } else if (targetSprite != null) {//kalo mau diambil pasti udah ada
                    return targetSprite.rect.size;
                }
                return Vector2.zero;
            }
        }

        public int CompareTo(SPSpriteInfo other) {
            // Throws when other is null. string.CompareTo is culture-sensitive, so sort order can
            // vary with the current culture.
            return name.CompareTo(other.name);
        }
    }
}
