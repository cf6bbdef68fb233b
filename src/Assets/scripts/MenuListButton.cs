/*
 * Base for one row of a store list: a subclass draws it through DisplayButton, while the members
 * here hold its flags, its unchecked and checked layouts, and the shared Buttons list that
 * UncheckAll, UnselectAll and GetButtonsById walk, so Buttons must be set first.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public abstract class MenuListButton
{
	[Serializable]
	public class ButtonInfo
	{
		public Rect backgroundRect;
		public Rect nameRect;
	}

	public string Id { get; set; }
	public string Name { get; set; }
	public string Description { get; set; }
	public bool IsBought { get; set; }
	public bool IsSelected { get; set; }
	public bool IsChecked { get; set; }
	public ButtonInfo Info { get; set; }
	public ButtonInfo CheckedInfo { get; set; }
	public GUISkin MenuSkin { get; set; }
	public Texture2D ButtonBackground { get; set; }
	public Font ButtonNameFont { get; set; }
	public List<MenuListButton> Buttons { get; set; }

	public abstract void DisplayButton(float padding, bool handleTap);

	public void UncheckAll()
	{
		foreach(MenuListButton button in Buttons)
		{
			button.IsChecked = false;
		}
	}

	public void UnselectAll()
	{
		foreach(MenuListButton button in Buttons)
		{
			button.IsSelected = false;
		}
	}

	public void SetChecked(MenuListButton button)
	{
		button.IsChecked = true;
	}

	public List<MenuListButton> GetButtonsById(List<string> ids)
	{
		var buttons = new List<MenuListButton>();
		foreach(string id in ids)
		{
			// Find gives null for an unknown id, so the result follows ids in order and count and
			// may hold nulls.
			buttons.Add(Buttons.Find(delegate(MenuListButton button) { return button.Id == id; }));
		}
		return buttons;
	}
}
