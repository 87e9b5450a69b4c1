using System;

// Etiquetas de la escena, para no escribir los nombres a mano en cada script.
public class Tags
{
	public const string player = "Player";
	public const string gameController = "GameController";
	public const string fader = "Fader";
	public const string alarm = "AlarmLight";
	public const string mainLight = "MainLight";
}
