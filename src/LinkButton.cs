using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
public class LinkButton : MonoBehaviour ,IPointerClickHandler {

	[Tooltip("Example : www.blabla.com")]
	public string link;


	public void OnPointerClick(PointerEventData eventData){
		Application.OpenURL (string.Format ("http://{0}" , link));
	}
}
