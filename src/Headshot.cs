using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Click target that knocks out the parent character; needs an EventSystem and a raycaster for
/// clicks to arrive.
/// </summary>
public class Headshot : MonoBehaviour, IPointerClickHandler
// required interface when using the OnPointerClick method.
{
    private PlatformerCharacter2D_Bride m_Character;

    // Use this for initialization
    void Start () {
       m_Character = GetComponentInParent<PlatformerCharacter2D_Bride>();


    }

    // Update is called once per frame
    void Update () {
       
	}

   /// <summary>
   /// A click is acted on whether or not the character is already unconscious.
   /// </summary>
   public void OnPointerClick(PointerEventData eventData)
    {
        //player headshot
        m_Character.HeadShotted();
        
        

    }
}
