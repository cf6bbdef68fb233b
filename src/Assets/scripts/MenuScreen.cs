/*
 * Draws one store screen per GUI pass: the OnScrollViewGUI subscribers draw the list, then a
 * dialog opened by ShowDialog is drawn over it. While the dialog is open, the list is drawn
 * disabled and told not to take taps, and only Ok closes it. DisplayButtonsSeries stacks a label
 * and its rows down the screen.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class MenuScreen : MonoBehaviour
{
	public class ButtonsSeriesInfo
	{
		public Rect buttonsPadding;
		public Rect labelRect;
		public float labelTopPadding;
		public float labelBottomPadding;
	}

	public class DialogInfo
	{
		public enum DialogButtonsType
		{
			Ok
		}

		public string title;
		public string text;
	}

	public delegate void ScrollViewGUIHandler(bool handleTap);
	public event ScrollViewGUIHandler OnScrollViewGUI;

	public Rect dialogTitleRect;
	public Rect dialogTextRect;
	public Rect dialogButtonRect;

	private DialogInfo dialog;

	void OnGUI()
	{
		GUI.enabled = (dialog == null);
		if(OnScrollViewGUI != null)
		{
			OnScrollViewGUI(dialog == null);
		}
		GUI.enabled = true;
		if(dialog != null)
		{
			GUI.Label(Tools.ScaleRect(dialogTitleRect), dialog.title);
			GUI.Label(Tools.ScaleRect(dialogTextRect), dialog.text);
			if(AudioController.ButtonSound(Tools.ScaleRect(dialogButtonRect), "Ok"))
			{
				dialog = null;
			}
			// Only Ok takes a tap while the dialog is open
			else if(Event.current.type == EventType.MouseUp)
			{
				Event.current.Use();
			}
		}
	}

	public float DisplayButtonsSeries(string label, List<MenuListButton> buttons, ButtonsSeriesInfo info, bool handleTap)
	{
		// With labelRect.y 50, height 20, all paddings 5 and one unchecked 50-high row, the label
		// sits at 55, the row at 80, the next row at 135, and 85 is returned.
		float y = info.labelRect.y + info.labelTopPadding;
		GUI.Label(Tools.ScaledRect(info.labelRect.x, y, info.labelRect.width, info.labelRect.height), label);
		y += info.labelRect.height + info.labelBottomPadding;
		foreach(MenuListButton button in buttons)
		{
			button.DisplayButton(y, handleTap);
			y += ((button.IsChecked) ? button.CheckedInfo : button.Info).backgroundRect.height + info.buttonsPadding.height;
		}
		return y - info.labelRect.y;
	}

	public void ShowDialog(string title, string text, DialogInfo.DialogButtonsType buttonsType, Action okAction, Action cancelAction, Action closeAction)
	{
		dialog = new DialogInfo{
			title = title,
			text = text
		};
	}
}
