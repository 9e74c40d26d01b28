/*
 * Attached by PictureKeyDoor to each picture tile and to its switch button. A press either cycles
 * this tile's picture through the parent, or, on the object named SwitchButton, asks the parent to
 * check the combination.
 */
using UnityEngine;
using DG.Tweening;
using GameFrame;

namespace GameContent
{
    public class ClickToChangePic : MonoBehaviour, IClickable
    {
        [HideInInspector]
        public int pictureID = 0;
        private PictureKeyDoor _parent;

        public void ChangeSprite(Sprite s)
        {
            GetComponent<SpriteRenderer>().sprite = s;
        }

        public void PressDown(Vector3 inputPosition)
        {
            if (name == "SwitchButton")
            {
                _parent.TryToOpen();
                return;
            }
            _parent.ClickThePicture(this);
        }

        /// <summary>
        /// With a null sprite only the parent is stored and pictureID is left unchanged; the switch
        /// button is set up this way.
        /// </summary>
        public void Sets(PictureKeyDoor parent, Sprite sp, int id)
        {
            _parent = parent;
            if (sp == null)
                return;
            GetComponent<SpriteRenderer>().sprite = sp;
            pictureID = id;
        }

        public void Pressing(Vector3 inputPosition)
        {
            
        }

        public void PressUp(Vector3 inputPosition)
        {
            
        }
    }
}
