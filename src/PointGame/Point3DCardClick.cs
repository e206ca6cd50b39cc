/*
 * Detects double clicks on a Unity object. Each pointer click goes through HandleClick, which
 * compares Time.time with the stored time of the previous click and invokes OnDoubleClick when two
 * clicks land within the interval, but only while EnableDoubleClick or Activate has switched it
 * on.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;

namespace PointGame
{
    sealed class Point3DCardClick : MonoBehaviour, IPointerClickHandler
    {
        internal Action OnDoubleClick;

        bool doubleClickEnabled;

        float doubleClickInterval = 0.2f;

        /// <summary>
        /// The value -1 means no first click is pending; every enable or disable call resets to it,
        /// so a click before the switch never pairs with one after.
        /// </summary>
        float lastClickTime = -1f;

        public void OnPointerClick(PointerEventData eventData)
        {
            HandleClick(eventData);
        }

        private void RaiseDoubleClick()
        {
            if (this.OnDoubleClick != null)
            {
                this.OnDoubleClick();
            }
        }

        internal void EnableDoubleClick()
        {
            this.doubleClickEnabled = true;
            this.lastClickTime = -1f;
        }

        internal void DisableDoubleClick()
        {
            this.doubleClickEnabled = false;
            this.lastClickTime = -1f;
        }

        public void HandleClick(PointerEventData eventData)
        {
            if (!this.doubleClickEnabled)
            {
                return;
            }

            if (this.lastClickTime == -1f)
            {
                this.lastClickTime = Time.time;
            }
            else if (Time.time - this.lastClickTime <= this.doubleClickInterval)
            {
                // With the 0.2 interval, clicks at 3.0 and 3.15 seconds fire the event; with 3.0
                // and 3.3, the later click becomes the new first click instead.
                this.RaiseDoubleClick();
                this.lastClickTime = -1f;
            }
            else
            {
                this.lastClickTime = Time.time;
            }
        }

        internal void Activate()
        {
            this.doubleClickEnabled = true;
            this.lastClickTime = -1f;
        }

        internal void Deactivate()
        {
            this.doubleClickEnabled = false;
            this.lastClickTime = -1f;
        }
    }
}
