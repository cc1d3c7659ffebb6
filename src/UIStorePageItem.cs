/*
 * Fills one store row from a Unity IAP Product, showing the chip amount, localized price, currency
 * code and sprite. It also wires the buy button to report the product id.
 */
using DG.Tweening;
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Purchasing;
using UnityEngine.Events;

public class UIStorePageItem : MonoBehaviour
{
    [SerializeField]
    private Text m_ChipsValueText;
    [SerializeField]
    private Text m_ChipsMoneyText;

    [SerializeField]
    private Text m_CurrencyCodeText;

    [SerializeField]
    private Image m_ChipsShowImage;
    [SerializeField]
    private Button m_BuyButton;

    public void InitStoreItem(string _chipsValue, Product _product, Action<string> _buyCallBack, Sprite chipSprite)
    {
        m_ChipsValueText.text = _chipsValue;
        // localizedPrice is a decimal, so ToString formats it with the current culture.
        m_ChipsMoneyText.text = _product.metadata.localizedPrice.ToString();
        m_CurrencyCodeText.text = _product.metadata.isoCurrencyCode;
        m_ChipsShowImage.sprite = chipSprite;
        m_BuyButton.onClick.AddListener(delegate
        {
            // The click is ignored when no callback was given or the product id is empty; the
            // delegate captures this call's product and callback.
            if (_buyCallBack != null && !string.IsNullOrEmpty(_product.definition.id))
            {
                _buyCallBack(_product.definition.id);
            }
        });
    }
}
