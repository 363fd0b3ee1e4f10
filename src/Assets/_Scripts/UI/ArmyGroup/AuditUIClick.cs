/*
 * Sends the approve or refuse request for one row. The clicked button's name picks the message,
 * and the apply id is read from the row's name.
 */
using UnityEngine;
using Sfs2X.Entities.Data;

//审核页每一行的按钮：通过、拒绝（行以申请id命名；返回的 paramLegionApplyId 由 AuditUI.SetAuditResult 去掉这一行）
public class AuditUIClick : MonoBehaviour {

	void OnClick()
	{
		switch (transform.name) {
		case "Approve":
			SetAudit("Legion.approveLegionMemberApply");
			break;
		case "Refuse":
			SetAudit("Legion.refuseLegionMemberApply");
			break;
		}
	}

	void SetAudit(string _message)
	{
		SFSObject _o = new SFSObject ();
		// Convert.ToInt32 throws if the parent's name is not an integer, so the button must sit
		// directly under the row named in AuditUI.InitAuditList.
		_o.PutInt ("legionApplyId", System.Convert.ToInt32 (transform.parent.name));
		_System.netWorld.Sendqestion (_message, _o, false);
	}
}
