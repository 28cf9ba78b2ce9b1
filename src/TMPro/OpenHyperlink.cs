/*
 * Opens a web page when the user clicks a link tag in the TextMeshPro text on the same object.
 * Awake stores the text component and the camera that the hit test needs. OnPointerClick then
 * finds the clicked link and picks the page from its link ID.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace TMPro
{
    [RequireComponent (typeof(TextMeshProUGUI))]
    public class OpenHyperlink : MonoBehaviour, IPointerClickHandler 
    {
        private const string TERMS_AND_CONDITIONS_URL = "http://www.publisher.example/Terms-and-Conditions";
        private const string PRIVACY_POLICY_URL = "http://www.publisher.example/Privacy";
        private const string GDPR_POLICY_URL = "http://www.gamesite.example/privacy-policy-professionals";
        private const string END_USER_LICENSE_AGREEMENT_URL = "http://www.publisher.example/EULA";
        
        private TMP_Text m_TextComponent;
        private Camera m_Camera;
        private Canvas m_Canvas;

        void Awake() 
        {
            m_TextComponent = gameObject.GetComponent<TMP_Text>();
     
            // If the UI is Overlay mode, we can leave camera reference as null
            if (m_TextComponent.GetType() == typeof(TextMeshProUGUI)) 
            {
                // If there is no parent canvas, the camera reference stays null.
                m_Canvas = gameObject.GetComponentInParent<Canvas>();
       
                if (m_Canvas != null) 
                {
                     if (m_Canvas.renderMode == RenderMode.ScreenSpaceOverlay)
                        m_Camera = null;
                     else
                        m_Camera = m_Canvas.worldCamera;
                }
            } 
            else 
                m_Camera = Camera.main;
      
        }

        public void OnPointerClick(PointerEventData eventData) 
        {
            // The hit test uses the current mouse position, not the position in the event data. A
            // result of -1 means no link was under the pointer.
            int linkIndex = TMP_TextUtilities.FindIntersectingLink(m_TextComponent, Input.mousePosition, m_Camera);
            if(linkIndex != -1) 
            {
                TMP_LinkInfo linkInfo = m_TextComponent.textInfo.linkInfo[linkIndex];

                // The ID is the value of the link tag, so "0" to "3" each open one page, and any
                // other ID does nothing.
                switch(linkInfo.GetLinkID())
                {
                    // Terms and conditions
                    case "0":
                    {
                        Application.OpenURL(TERMS_AND_CONDITIONS_URL);
                        break;
                    }
                    
                    // Privacy policy
                    case "1":
                    {
                        Application.OpenURL(PRIVACY_POLICY_URL);
                        break;
                    }

                    // GDPR policy
                    case "2":
                    {
                        Application.OpenURL(GDPR_POLICY_URL);
                        break;
                    }

                    // EULA
                    case "3":
                    {
                        Application.OpenURL(END_USER_LICENSE_AGREEMENT_URL);
                        break;
                    }
                }
            }  
        }
    }
}
