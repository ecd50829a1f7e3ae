/*
 * Serializable colour with an inspector flag: Color gives the stored colour when hasValue is set
 * and null otherwise.
 */
using UnityEngine;

namespace CalsaLio.Utils
{
  [System.Serializable]
  public struct NullableColor
  {
    [SerializeField]
    private bool hasValue;
    [SerializeField]
    private Color color;

    public Color? Color => hasValue ? color : (Color?) null;
  }
}
