/*
 * Quits the application through Application.Quit whenever the bound CloseApplicationButton is
 * clicked.
 */
using JetBrains.Annotations;
using UnityEngine;
using CalsaLio.Strange;
using CalsaLio.Windows;

namespace CalsaLio.Quit
{
    public class CloseApplicationButtonMediator : HButtonMediator<CloseApplicationButton>
    {
        protected override void OnClick()
        {
            Application.Quit();
        }
    }
}
