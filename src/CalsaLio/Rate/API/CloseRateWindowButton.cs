/*
 * Empty HButton view that BindRaterWindowCommand gives closing, sound and analytics mediators.
 */
using JetBrains.Annotations;
using UnityEngine;

using CalsaLio.Windows;
using CalsaLio.Strange;

namespace CalsaLio.Rate.API
{
    public class CloseRateWindowButton : HButton
    {
    }
}
