/*
 * Show and hide animations, each of which returns a float.
 */
using UnityEngine;

namespace CalsaLio.Windows
{
    public interface IWindowAnimation
    {
        float Show();
        float Hide();
        
    }
}
