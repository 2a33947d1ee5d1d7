/*
 * Names the two in-app purchase products as a serializable enum.
 */
using UnityEngine;

[System.Serializable]
public enum IAPProduct
{
    removeAds, unlockAll
}
