/*
 * Every frame Update sets the Y scale to the X scale times Screen.height divided by Screen.width,
 * leaving X and Z. On a 1080x1920 portrait screen, an X scale of 1 becomes a Y of about 1.78.
 */
using UnityEngine;

public class UISpriteAutoLength : MonoBehaviour
{

      void ApplyScale()
      {
            if (this.transform.parent.GetComponent<Canvas>())
            {
            }
            this.transform.localScale = new Vector3(this.transform.localScale.x, (Screen.height / Screen.width) * this.transform.localScale.x, this.transform.localScale.z);
      }

      void Start()
      {
      }

      // Update is called once per frame
      void Update()
      {
            if (this.transform.parent.GetComponent<Canvas>())
            {
            }
            // Casting to float keeps the fraction, and the per-frame update tracks screen rotation
            // or resizing.
            this.transform.localScale = new Vector3(this.transform.localScale.x, ((float)Screen.height / Screen.width) * this.transform.localScale.x, this.transform.localScale.z);
      }

      void ResetScale()
      {
      }
}
