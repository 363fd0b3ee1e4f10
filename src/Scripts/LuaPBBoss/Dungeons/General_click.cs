/*
 * A "get" button requests the recruit-hero reward and then marks itself claimed at once: it
 * changes its label, disables its collider to block further clicks, and greys its background.
 */
using UnityEngine;

public class General_click : MonoBehaviour {

    void OnClick()
    {
        string ActName = transform.name.ToString();
        switch (ActName)
        {
            case "get":
                _System.netWorld.SendQuestionScenceInfo("ActivityOpen.getActivityOpenRecruitHeroReward" , false);
                transform.FindChild("Label").GetComponent<UILabel>().text = "已 领";
                transform.GetComponent<BoxCollider>().enabled = false;
                transform.FindChild("Background").GetComponent<UISlicedSprite>().spriteName = "btn_grey";
                break;
        }
    }
}
