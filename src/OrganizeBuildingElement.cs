/*
 * Fills one building entry's icon and two skill icons from a BuildingModel when Init is called.
 * The sprites are looked up under the Background child. A skill that is not enabled has its sprite
 * hidden instead of filled.
 */
using DG.Tweening;
using UnityEngine;

public class OrganizeBuildingElement : MonoBehaviour {

    public BuildingModel buildingData;
    private UISprite sprSkill1;
    private UISprite sprSkill2;
    private UISprite sprIcon;

    // Use this for initialization
    public void Init(BuildingModel data)
    {
        buildingData = data;
        // These paths must exist under this object's Background child, or Find returns null and
        // GetComponent throws.
        sprSkill1 = transform.Find("Background/Skill1").GetComponent < UISprite>();
        sprSkill2 = transform.Find("Background/Skill2").GetComponent<UISprite>();
        sprIcon = transform.Find("Background/Icon").GetComponent<UISprite>();

        sprIcon.spriteName = buildingData.templateData.icon;
        // Only skillList[0] and skillList[1] are read, so the list needs at least two entries.
        // Nothing here reactivates a hidden skill sprite.
        if (buildingData.skillList[0].isEnabled)
        {
            sprSkill1.spriteName = buildingData.skillList[0].templateData.skillIcon;
        }
        else
        {
            sprSkill1.gameObject.SetActive(false);
        }

        if (buildingData.skillList[1].isEnabled)
        {
            sprSkill2.spriteName = buildingData.skillList[1].templateData.skillIcon;
        }
        else
        {
            sprSkill2.gameObject.SetActive(false);
        }
        
    }
}
