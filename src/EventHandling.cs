namespace Gfx2
{
using System;

/// <summary>
/// cette classe est un ensemble de trois classe  StopEventArgs, StopEvent, StopEventHandler
/// permettent la gestion d'evenements. Utlisé pour le traitement dans priorité du filtre, croisé
/// avec le thread de traitement, elle permet de gerer l'evenement STOP ( le signal d'arret du traitement en cours.
/// </summary>

// Class StopEventArgs
	public class StopEventArgs : System.EventArgs
	{
		public StopEventArgs()
		{}
	}

/* Definition of the delegate type StopEventHandler */
	public delegate void StopEventHandler(object source, StopEventArgs stopargs);

/* Definition of the class StopEvent */
	public class StopEvent
	{
		public StopEvent () {}
		/// <summary>
		/// Subscribers are the handlers that stop the processing in progress.
		/// </summary>
		public event StopEventHandler Stop;
		protected virtual void OnStop(StopEventArgs e)
		{
			// Raising the event with no subscriber does nothing.
			if (Stop != null) Stop(this,e);
		}
	}
}
