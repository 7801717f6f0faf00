using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Click target that makes the parent character jump; needs an EventSystem and a raycaster for
/// clicks to arrive.
/// </summary>
public class ClickJump : MonoBehaviour, IPointerClickHandler
// required interface when using the OnPointerClick method.
{
    private PlatformerCharacter2D_Bride m_Character;

    // Use this for initialization
    void Start () {
        // Looks on this object and its parents, so the clickable collider can sit on a child of
        // the character.
        m_Character = GetComponentInParent<PlatformerCharacter2D_Bride>();


    }

    // Update is called once per frame
    void Update () {
       
	}

    public void OnPointerClick(PointerEventData eventData)
    {
        //player jump
        m_Character.Jump();



    }
}
