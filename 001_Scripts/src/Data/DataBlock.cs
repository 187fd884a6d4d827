/*
 * Abstract component block carrying a string id that controls and selectors use. A reset gives it
 * a type-based id and leaves it disabled, and blocks older than 1.0 are queued for upgrade.
 */
using UnityEngine;

namespace PelreLia
{
    [AddComponentMenu("")]
    public abstract class DataBlock : Block, IIdentifiable
    {
        [SerializeField]
        private string _id = "";
        public virtual string id
        {
            get { return _id; }
            set { _id = value; }
        }

        protected override void OnUpgrade()
        {
            // A versionInt below 1000, the encoding of 1.0, means the block predates 1.0, so it is
            // handed to the object's upgrader.
            if (versionInt < VersionUtils.v10Int)
            {
                var upgrade = Upgrader._GetUpgradePelreLia(gameObject);
                upgrade.AddBlock(this);
            }
        }

        internal override void _OnReset()
        {
            SetId();
            enabled = false;
            OnReset();
        }

        protected void SetId()
        {
            // Only an empty id is replaced, using the runtime class name; a null id stays null.
            _id = _id == "" ? GetType().Name : _id;
        }

        public virtual string GetIdForControls()
        {
            return _id;
        }

        public virtual string GetIdForSelectors()
        {
            return _id;
        }

        public virtual string GetTypeForSelectors()
        {
            return GetType().Name;
        }

        public virtual bool AcceptsRename()
        {
            return true;
        }

        public override string ToString()
        {
            return string.Format("{0}<{1}> ({2})", gameObject.name, id, GetType().FullName);
        }
    }
}
