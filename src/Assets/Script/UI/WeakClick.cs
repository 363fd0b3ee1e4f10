/*
 * Handles clicks by this object's name. "jumptask" requests User.mainData and destroys the parent,
 * except while a strong guide runs. "saodangGuidee" only destroys the parent.
 */
using UnityEngine;
using Sfs2X.Entities.Data;

public class WeakClick : MonoBehaviour {

	void OnClick() {
		string name_ = this.transform.name;
		switch (name_)
		{
			case "jumptask":
            if (StrongGuidanceManager.isStrongGuide)
            {
                return;
            }
            _System.netWorld.SendQuestionScenceInfo ("User.mainData", true);
            Destroy (this.transform.parent.gameObject);
			break;
		case "saodangGuidee":
			Destroy(this.transform.parent.gameObject);
			break;
		}
	}
}
