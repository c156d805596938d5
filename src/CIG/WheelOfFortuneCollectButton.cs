/*
 * Drives a wheel-of-fortune collect button: one call switches its clickability, rays and icon
 * animation together, and another picks the icon sprite from a currency reward.
 */
using UnityEngine;
using UnityEngine.UI;


namespace CIG {
    public class WheelOfFortuneCollectButton : MonoBehaviour
    {

        [SerializeField] Button _button = default;
        [SerializeField] Image  _icon   = default;

        [SerializeField] Tweening.Tweener _iconTweener = default;

        [SerializeField] GameObject  _rays = default;

        public void SetInteractable(bool interactable) {
            _button.interactable = interactable;
            _rays               .SetActive(interactable);

            // Enabling only starts the tween if it is stopped, so repeated calls don't restart it;
            // disabling stops and resets it.
            if (interactable) _iconTweener.PlayIfStopped();
            else              _iconTweener.StopAndReset(false);
        }

        public void SetReward(LanvoRix.Currencies reward) {
            Sprite sprite;
            if (reward == null) { sprite = UISpriteAssetCollection.Instance.GetAsset(CIGEnums.UISpriteType.QuestionMark); }
            else {
                // Only the first currency's sprite is shown; an empty reward gets a red cross,
                // while a null one gets a question mark.
                sprite = reward.KeyCount > 0
                       ? CurrencySpriteAssetCollection.Instance.GetCurrencySprite(reward.GetCurrency(0).Currency, CIGEnums.CurrencySpriteSize.Medium)
                       : UISpriteAssetCollection.Instance.GetAsset(CIGEnums.UISpriteType.RedCross);
            }
            _icon.sprite = sprite;
        }

    }
}
