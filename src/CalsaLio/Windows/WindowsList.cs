using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;
using CalsaLio.Managers;
using CalsaLio.Utils.Extensions;
using VeldaVik.Common;

namespace CalsaLio.Windows
{
	/// <summary>
	/// Asset holding a list of Window references, created from the CalsaLio/UI menu.
	/// </summary>
	[CreateAssetMenu(fileName = "WindowsList", menuName = "CalsaLio/UI/WindowsList", order = 1)]
	public class WindowsList : ScriptableObject
	{
		public List<Window> windows;
	}
	
}
