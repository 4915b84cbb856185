/*
 * Fixed table of selectable background scenes, keyed by an int that equals both the SCENE_TYPE
 * value and the entry's own id. Each scene carries five camera slot positions, five matching
 * character positions, a display prefab path and the path of the prefab that is actually spawned.
 * BackgroundSceneManager reads an entry by key to spawn the scene, and later reads its slot
 * positions to move the camera. getDataItem links a scene to its entry in ItemData.DATA.
 */
using System.Collections.Generic;
using UnityEngine;

public class BackgroundSceneData
{
    /// <summary>
    /// These values double as the keys of DATA, so a new scene type needs a dictionary entry under
    /// the same number.
    /// </summary>
    public enum SCENE_TYPE
    {
        FOREST = 0,
        BACKYARD = 1,
        COMING_SOON = 2
    }
    /// <summary>
    /// All three scenes share one layout. Slots sit at x = -12.5, -6.25, 0, 6.25 and 12.5 (6.25
    /// apart) on y = 0, and characters use the same x at y = -2.5, so slot i lines up above
    /// character i. The Coming Soon entry has its own display prefab but spawns the Forest prefab.
    /// </summary>
    public static readonly Dictionary<int, BackgroundSceneData> DATA = new Dictionary<int, BackgroundSceneData>
    {
        { 
            0, 
            new BackgroundSceneData(
                0,
                "Forest",
                new Vector2[] //SlotWorldPosition
                {
                    new Vector2(-12.5f, 0),
                    new Vector2(-6.25f, 0),
                    new Vector2(0, 0),
                    new Vector2(6.25f, 0),
                    new Vector2(12.5f, 0),
                },
                new Vector2[] //Character World Position
                {
                    new Vector2(-12.5f, -2.5f),
                    new Vector2(-6.25f, -2.5f),
                    new Vector2(0, -2.5f),
                    new Vector2(6.25f, -2.5f),
                    new Vector2(12.5f, -2.5f)
                },
                "Prefabs/Background/Display/Forest",
                "Prefabs/Background/Forest"
            )
        },
        { 
            1,
            new BackgroundSceneData(
                1,
                "Backyard",
                new Vector2[] //SlotWorldPosition
                {
                    new Vector2(-12.5f, 0),
                    new Vector2(-6.25f, 0),
                    new Vector2(0, 0),
                    new Vector2(6.25f, 0),
                    new Vector2(12.5f, 0),
                },
                new Vector2[] //Character World Position
                {
                    new Vector2(-12.5f, -2.5f),
                    new Vector2(-6.25f, -2.5f),
                    new Vector2(0, -2.5f),
                    new Vector2(6.25f, -2.5f),
                    new Vector2(12.5f, -2.5f)
                },
                "Prefabs/Background/Display/Backyard",
                "Prefabs/Background/Backyard"
            )
        },
        {
            2,
            new BackgroundSceneData(
                2,
                "Coming Soon",
                new Vector2[] //SlotWorldPosition
                {
                    new Vector2(-12.5f, 0),
                    new Vector2(-6.25f, 0),
                    new Vector2(0, 0),
                    new Vector2(6.25f, 0),
                    new Vector2(12.5f, 0),
                },
                new Vector2[] //Character World Position
                {
                    new Vector2(-12.5f, -2.5f),
                    new Vector2(-6.25f, -2.5f),
                    new Vector2(0, -2.5f),
                    new Vector2(6.25f, -2.5f),
                    new Vector2(12.5f, -2.5f)
                },
                "Prefabs/Background/Display/Coming Soon",
                "Prefabs/Background/Forest"
            )
        }
    };

    /// <summary>
    /// Resolves the scene through DATA, then converts its id into an ItemData key with
    /// HelperTamagoSlime.convertSceneKeyToItemKey. A type with no DATA entry throws
    /// KeyNotFoundException from the dictionary indexer.
    /// </summary>
    public static ItemData getDataItem(SCENE_TYPE type)
    {
        return ItemData.DATA[HelperTamagoSlime.convertSceneKeyToItemKey(DATA[(int)type].id)];
    }

    /// <summary>
    /// Both arrays are indexed by slot number, and moveCameraToSlot bounds-checks against the
    /// length of slotWorldPosition.
    /// </summary>
    public Vector2[] slotWorldPosition, characterWorldPosition;
    public int id;
    public string name, sSpritePrefabDisplay, sPrefab;

    public BackgroundSceneData(int id, string name, Vector2[] slotWorldPosition, Vector2[] characterWorldPosition, string sSpritePrefabDisplay, string sPrefab)
    {
        this.id = id;
        this.name = name;
        this.slotWorldPosition = slotWorldPosition;
        this.characterWorldPosition = characterWorldPosition;
        this.sSpritePrefabDisplay = sSpritePrefabDisplay;
        this.sPrefab = sPrefab;
    }
}
