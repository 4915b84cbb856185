/*
 * Spawns a floating label with an attribute icon and text at a world or screen point, and removes
 * it once its animation finishes. Create takes the prefab from PoolObjectUtil's cache, places the
 * copy, and fills its "Icon" and "Text" children. The copy's Update then destroys it when its
 * Animator reaches the "End" state.
 */
using UnityEngine;
using UnityEngine.UI;

public class BonusObject : MonoBehaviour
{
    public static string prefab = "Prefabs/BonusObject";

    private Animator animator;

    public BonusObject()
    {
    }

    public static BonusObject Create(Vector3 worldPosition, AttributeData.ATTRIBUTE_TYPE type, string text)
    {
        GameObject go = Instantiate(PoolObjectUtil.createObject(prefab)) as GameObject;
        BonusObject script = go.GetComponent<BonusObject>();

        // Z is forced to 0 and the label is shifted 1.4 units right and 0.4 units up, so a point
        // at (2, 3, -10) becomes (3.4, 3.4, 0).
        worldPosition.z = 0;
        worldPosition.x += 1.4f;
        worldPosition.y += 0.4f;
        RectTransform rect = script.GetComponent<RectTransform>();
        rect.position = worldPosition;

        Transform icon = script.transform.Find("Icon");
        Transform t = script.transform.Find("Text");
        Text theText = t.GetComponent<Text>();
        SpriteRenderer spriteRenderer = icon.GetComponent<SpriteRenderer>();

        theText.text = text;
        spriteRenderer.sprite = PoolObjectUtil.getSpriteFromSpritePrefab(AttributeData.DATA[(int)type].sSpritePrefab);
        theText.color = theText.color;

        return script;
    }

    public static BonusObject CreateWithMousePosition(Vector3 mousePosition, AttributeData.ATTRIBUTE_TYPE type, string text)
    {
        // The z of mousePosition sets the distance from the main camera, but Create discards the
        // resulting z.
        Vector3 worldPosition = Camera.main.ScreenToWorldPoint(mousePosition);

        return BonusObject.Create(worldPosition, type, text);
    }

    private void Start()
    {
        animator = GetComponent<Animator>();
    }

    private void Update()
    {
        if (animator.GetCurrentAnimatorStateInfo(0).IsName("End"))
        {
            Destroy(gameObject);
        }
    }
}
