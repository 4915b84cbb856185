/*
 * Serializable record of one sprite add or remove, carrying the resource object involved and its
 * SPSpriteInfo.
 */
using UnityEngine;

namespace SimpleSpritePacker {
    [System.Serializable]
    public class SPAction {
        public enum ActionType {
            Sprite_Add,
            Sprite_Remove
        }

        public ActionType actionType;
        public Object resource; // the original resource texture

        public SPSpriteInfo spriteInfo;
    }
}
