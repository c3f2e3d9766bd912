/*
 * Lists purchasable product ids, with Empty as the default value of 0.
 */
using UnityEngine;
using UnityEngine.Events;

namespace OBTAVEL.IAP
{
    public enum Products { Empty, SKU_ADMOB }
}
