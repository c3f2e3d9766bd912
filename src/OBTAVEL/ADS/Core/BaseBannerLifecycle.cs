/*
 * Base for banner lifecycles. It holds the banner's position and size, plus a one-shot override
 * applied at the next scene refresh. It reacts to screen fades: it hides when the screen starts to
 * darken and reapplies the scene rules once the screen is fully visible. Show only registers with
 * OrderedViewsManager; the real show or hide happens in OnVisibilityChanged through InternalShow
 * and InternalHide, and only while should_visible is set. Equality is by runtime type.
 */
using UnityEngine;
using OBTAVEL.SceneManagement;
using OBTAVEL.ADS;
namespace OBTAVEL.ADS.Core
{
    public abstract class BaseBannerLifecycle: IFadeCallbackReceiver, IOrderedView
	{
		/// <summary>
		/// This works as three states: 0 follows the scene rules, 1 forces the banner visible, and
		/// -1 forces it hidden.
		/// </summary>
		protected int allow_next_show = 0;
		protected AdPosition next_show_pos = AdPosition.IGNORE;
		protected AdSize next_show_size;
		private bool visible_now;
		private bool should_visible;
		
		private AdPosition position;
		private AdSize size;

		protected BaseBannerLifecycle()
		{
			// These calls reach the abstract members before the subclass constructor body runs.
			// The shown overrides return constants, so this is not a problem.
			position = GetPositionOnScene(string.Empty);
			size = GetSizeOnScene(string.Empty);
			if(Application.isEditor) { NextFrameCall.Add(RefreshForCurrentScene); }
		}

		public void OverrideSettings(bool? visible = null, AdPosition pos = AdPosition.IGNORE, AdSize size = null)
		{
			allow_next_show = visible.HasValue ? (visible.Value ? 1 : -1) : 0;
			next_show_pos = pos;
			next_show_size = size;
		}

		void IFadeCallbackReceiver.OnScreenBecameFullyVisible()
		{
			RefreshForCurrentScene();
		}

		void IFadeCallbackReceiver.OnScreenBeganToGetDark()
		{
			Hide();
		}

        public virtual bool Refresh(AdPosition ad_pos, AdSize ad_size)
		{
			bool changed = false;
			if(ad_pos != AdPosition.IGNORE) { position = ad_pos; changed = true; }
			if(ad_size != null) { size = ad_size; changed = true; }
			// Returns true only when something changed and ads are enabled. Subclasses push the
			// change to the native ad only in that case.
			return changed && ManagerGoogle.IsAdmobEnabled();
		}

		public void RefreshForCurrentScene()
		{
			if(Application.isEditor || Application.isMobilePlatform)
			{
				string curscene = SceneLoaderBase.GetCurrentSceneName();
				bool visible = IsVisible(curscene);
				if(visible) {
					var pos = GetPosition(curscene);
					var size = GetSize(curscene);
					Refresh(pos, size);
					Show();
				}else{
					Hide();
				}
			}
			// The override is cleared after every refresh, so it applies to one scene transition
			// only.
			OverrideSettings();
		}

		public void Show()
		{
			if(ManagerGoogle.IsAdmobEnabled()) {
				should_visible = true;
				OrderedViewsManager.AddView(this, GetVisibleOrder());
			}
		}

		public void Hide()
		{
			should_visible = false;
			visible_now = false;
			OrderedViewsManager.RemoveView(this);
			InternalHide();
		}

		public bool IsVisible()
		{
			return visible_now;
		}

		public bool IsVisible(string scene_name)
		{
			if(allow_next_show == 0) 
			{
				// The scene named InitScene never shows a banner unless an override forces it.
				if (scene_name == "InitScene") { return false; }
				return IsVisibleOnScene(scene_name);
			}
			return allow_next_show > 0;
		}

		public virtual int GetVisibleOrder()
		{
			return int.MinValue;
		}

		void IOrderedView.OnVisibilityChanged(bool visible)
		{
			// Visibility notices are ignored while hidden, so a hidden banner is never shown by
			// the manager.
			if(!should_visible) { return; }
			if(visible == visible_now) { return; }
			visible_now = visible;
			if(visible) { InternalShow(); }else { InternalHide(); }
		}

		public AdPosition GetPosition()
		{
			return position;
		}
		public AdPosition GetPosition(string scene_name)
		{
			if(next_show_pos == AdPosition.IGNORE) { return GetPositionOnScene(scene_name); }
			return next_show_pos;
		}
		protected virtual AdPosition GetPositionOnScene(string scene_name)
		{
			return AdPosition.BottomCenter;
		}

		public AdSize GetSize()
		{
			return size;
		}
		public AdSize GetSize(string scene_name)
		{
			if(next_show_size == null) { return GetSizeOnScene(scene_name); }
			return next_show_size;
		}

        public sealed override bool Equals(object obj)
        {
			if(obj == null) { return false; }
            // Equality and hashing use only the runtime type, so two instances of one subclass
            // count as the same view.
            return obj is BaseBannerLifecycle && GetType() == obj.GetType();
        }

        public sealed override int GetHashCode()
        {
            return GetType().GetHashCode();
		}

		internal abstract void InternalShow();
		internal abstract void InternalHide();

		protected abstract bool IsVisibleOnScene(string scene_name);

		protected abstract AdSize GetSizeOnScene(string scene_name);
	}
}
