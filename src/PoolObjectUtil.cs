/*
 * Caches Resources assets and sprites by path in two static dictionaries that last until clearPool
 * empties them. createObject returns the shared loaded asset, not an instance, so callers
 * Instantiate it. getSpriteFromSpritePrefab instantiates a prefab once, takes its Image sprite and
 * keeps that sprite for later calls.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PoolObjectUtil : MonoBehaviour
{
    private static Dictionary<string, Object> poolObject = new Dictionary<string, Object>();
    private static Dictionary<string, Sprite> poolSprite = new Dictionary<string, Sprite>();

    public static Object createObject(string sPrefab)
    {
        if (poolObject.ContainsKey(sPrefab))
        {
            return poolObject[sPrefab];
        }

        // A path that fails to load is stored as null, so later calls return null without
        // retrying; the recursive call always takes the cache branch.
        poolObject.Add(sPrefab, Resources.Load(sPrefab));

        return createObject(sPrefab);
    }

    public static Sprite getSpriteFromSpritePrefab(string sSpritePrefab, bool destroy_after_get = true, Sprite _def_sprite = null)
    {
        Sprite ret_sprite = _def_sprite;

        if (sSpritePrefab != null)
        {
            if(poolSprite.ContainsKey(sSpritePrefab))
            {
                return poolSprite[sSpritePrefab];
            }

            Object prefab = createObject(sSpritePrefab);
            GameObject go_temp_sprite = prefab == null ? null : Instantiate(prefab) as GameObject;
            if (go_temp_sprite != null)
            {
                ret_sprite = go_temp_sprite.GetComponent<Image>().sprite;
            }

            // When the prefab is missing, the default sprite is what gets cached, and later cache
            // hits ignore any default they pass.
            poolSprite.Add(sSpritePrefab, ret_sprite);

            if(destroy_after_get)
            {
                Destroy(go_temp_sprite);
            }
        }

        return ret_sprite;
    }

    public static void clearPool()
    {
        poolObject.Clear();
        poolSprite.Clear();
    }
}
