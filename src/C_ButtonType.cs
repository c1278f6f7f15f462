using UnityEngine;

/// <summary>
/// A menu button: shrinks while pressed and tells the menu what it does when released.
/// </summary>
public class C_ButtonType : MonoBehaviour {
	public C_Enums.ButtonType me_ButType;
	private Vector3 m_Scale;

	public C_ButtonType f_StartScaleDown(){
		m_Scale=transform.localScale;
		transform.localScale=m_Scale*0.9f;
		return this;
	}

	public C_Enums.ButtonType f_StartScaleUp(){
		transform.localScale=m_Scale;
		return me_ButType;
	}
}
