/*
 * Each frame moves this object opposite to the first touch's movement, scaled by RateDrag, and
 * clamps it inside bounds taken from three marker Transforms. At start it also shows optional hint
 * arrows, which are destroyed after six seconds.
 */
using UnityEngine;

public class MoveToCameraTouch : MonoBehaviour
{
   public bool AmSingle = true;
   public float RateDrag;

   [Header("Reference to Flechas")]
   public GameObject Right;
   public GameObject Down;
   public bool RightBool;
   public bool DownBool;

   [Header("Reference To Clamp Camera")]
   public Transform leftPoint;
   public Transform rightPoint;
   public Transform topPoint;

   void Start()
   {
      if (RightBool)
      {
         Right.SetActive(true);
         Destroy(Right, 6);
      }

      if (DownBool)
      {
         Down.SetActive(true);
         Destroy(Down, 6);
      }
   }
   void Update()
   {
      // Move First touchCount in game with A deltaPosition
      if (Input.touchCount > 0 && AmSingle)
      {
         // Get of x and y in Kamera
         transform.position -= new Vector3(Input.GetTouch(0).deltaPosition.x, Input.GetTouch(0).deltaPosition.y, 0f) * RateDrag;

         Vector3 pos = transform.position;

         pos.x = Mathf.Clamp(pos.x, leftPoint.position.x, rightPoint.position.x);
         // The vertical range runs from topPoint.y up to leftPoint.y, so here topPoint gives the
         // lower limit and leftPoint the upper one.
         pos.y = Mathf.Clamp(pos.y, topPoint.position.y, leftPoint.position.y);

         // Clamp position camera
         transform.position = pos;
      }
   }
}
