using UnityEngine;
using System.Collections;

/// <summary>
/// Opens the level's dialogs; sits on the main camera.
/// </summary>
public class GameDialogs : MonoBehaviour {

	public GameObject PausedDialog;
	public GameObject FailedDialog;
	public GameObject TimesUpDialog;

	public void Dia_Paused(bool show)
	{
		PausedDialog.SetActive(show);
	}
	public void Dia_Failed()
	{
		FailedDialog.SetActive(true);
	}
	public void Dia_TimesUp()
	{
		TimesUpDialog.SetActive(true);
	}
}
