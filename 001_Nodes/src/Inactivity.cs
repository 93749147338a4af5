using System;
using System.Collections;

namespace DACS
{
	/// <summary>
	/// Help for a child who has stopped: screens and trays register spoken prompts, and when the stylus
	/// has been still for a quiet spell the next prompt is said, with its effect ("Point", "Highlight")
	/// and its help animation. Each quiet spell gives one prompt; a registration goes round its prompts
	/// n times, then the next registration (if any) takes over. Stylus activity starts the quiet spell
	/// again; registering starts it again. cancelResponseForInactivity drops every prompt, except a
	/// registration not yet passed by a tick, which survives one cancel: World.StartMenu's, made in the
	/// same event right after the new menu registered its prompts, is meant for the previous screen's.
	/// Runs on the UI thread, on a Windows Forms timer that the main loop's message pump drives.
	/// </summary>
	public static class Inactivity
	{
		private const int m_QUIET_SPELL_MS = 15000;	// stillness before a prompt
		private const int m_TICK_MS = 250;			// how often the stylus is looked at

		private static ArrayList m_prompts = new ArrayList();	// of Prompts, the first is in use
		private static System.Windows.Forms.Timer m_timer = null;
		private static bool m_noTimer = false;
		private static int m_quietSince = 0;

		// the stylus when last looked at
		private static int m_stylusX = 0;
		private static int m_stylusY = 0;
		private static bool m_stylusDown = false;

		/// <summary>
		/// Registers prompts: say[i] (or responses[i], a phrase of any form Sound.say takes, when given)
		/// with the effect sfx[i] and the help animation animIds[i] (-1: none) at (x[i], y[i]), said in
		/// turn, one per quiet spell, going round them n times.
		/// </summary>
		public static void setResponseForInactivity(string[] say, object[] responses, string[] sfx,
			int[] animIds, float[] x, float[] y, int n)
		{
			// An empty say or an n of 0 or less registers nothing, but the quiet spell still
			// starts again.
			if ( say != null && say.Length > 0 && n > 0 )
			{
				m_prompts.Add(new Prompts(say, responses, sfx, animIds, x, y, n));
			} // if
			Restart();
		} // setResponseForInactivity()

		/// <summary>
		/// Registers a single prompt, said n times.
		/// </summary>
		public static void setResponseForInactivity(string say, object response, string sfx,
			int animId, float x, float y, int n)
		{
			setResponseForInactivity(new string[] { say }, new object[] { response }, new string[] { sfx },
				new int[] { animId }, new float[] { x }, new float[] { y }, n);
		} // setResponseForInactivity()

		public static void cancelResponseForInactivity()
		{
			// Walks backwards, so RemoveAt does not skip the entry after a removed one.
			for ( int i = m_prompts.Count - 1; i >= 0; i-- )
			{
				if ( !((Prompts)m_prompts[i]).TakeFresh() )
				{
					m_prompts.RemoveAt(i);
				} // if
			} // for
			// A fresh registration that survived the cancel keeps the timer running.
			if ( m_timer != null && m_prompts.Count == 0 )
			{
				m_timer.Stop();
			} // if
		} // cancelResponseForInactivity()

		// Starts the quiet spell from now.
		private static void Restart()
		{
			m_quietSince = Environment.TickCount;
			// Records the stylus now, so motion before the restart is not taken as activity on the
			// first tick.
			StylusMoved();

			// No timer is started when there are no prompts or once the timer has failed.
			if ( m_prompts.Count == 0 || m_noTimer )
			{
				return;
			} // if
			try
			{
				if ( m_timer == null )
				{
					m_timer = new System.Windows.Forms.Timer();
					m_timer.Interval = m_TICK_MS;
					m_timer.Tick += new EventHandler(OnTick);
				} // if
				m_timer.Start();
			}
			catch (Exception e)
			{
				// no windowing system: no idle help
				if ( m_timer != null )
				{
					GC.SuppressFinalize(m_timer);	// its clean-up would fail the same way
				} // if
				m_noTimer = true;
				m_timer = null;
				LogFile.Log("Inactivity: no timer, idle help is off: " + e.Message);
			}
		} // Restart()

		private static void OnTick(object sender, EventArgs e)
		{
			// Every tick ages all registrations, so a fresh one survives only the cancels made
			// before the first tick.
			foreach ( Prompts registered in m_prompts )
			{
				registered.TakeFresh();
			} // foreach
			if ( m_prompts.Count == 0 )
			{
				m_timer.Stop();
				return;
			} // if

			if ( StylusMoved() )
			{
				m_quietSince = Environment.TickCount;
				return;
			} // if
			// In C#'s default unchecked arithmetic this difference stays correct across
			// TickCount's wrap.
			if ( Environment.TickCount - m_quietSince < m_QUIET_SPELL_MS )
			{
				return;
			} // if
			// The spell starts again after each prompt, so prompts come at most one per 15 s.
			m_quietSince = Environment.TickCount;

			Prompts prompts = (Prompts)m_prompts[0];
			int index = prompts.TakeNext();
			// The registration advances and is removed before Respond, so a prompt that throws is
			// not repeated.
			if ( prompts.Done )
			{
				m_prompts.RemoveAt(0);
			} // if
			if ( m_prompts.Count == 0 )
			{
				m_timer.Stop();
			} // if

			// Failures are logged, and the timer keeps running for the remaining prompts.
			try
			{
				prompts.Respond(index);
			}
			catch (Exception ex)
			{
				LogFile.Log("Inactivity: prompt failed: " + ex.ToString());
			}
		} // OnTick()

		// True when the stylus was pressed, lifted or moved since last looked at.
		private static bool StylusMoved()
		{
			DACS_IO.Console console = DACS_IO.Console.theConsole;
			if ( console == null )
			{
				return false;
			} // if

			int stylusX = console.StylusX;
			int stylusY = console.StylusY;
			bool stylusDown = console.StylusDown;
			bool moved = ( stylusX != m_stylusX || stylusY != m_stylusY || stylusDown != m_stylusDown );

			m_stylusX = stylusX;
			m_stylusY = stylusY;
			m_stylusDown = stylusDown;
			return moved;
		} // StylusMoved()

		/// <summary>
		/// One registration: its prompts and how far it has gone.
		/// </summary>
		private class Prompts
		{
			private string[] m_say;
			private object[] m_responses;
			private string[] m_sfx;
			private int[] m_animIds;
			private float[] m_x;
			private float[] m_y;
			private int m_total;	// prompts to give: n rounds
			private int m_given = 0;
			private bool m_fresh = true;	// registered and neither cancelled nor ticked since

			public Prompts(string[] say, object[] responses, string[] sfx, int[] animIds, float[] x, float[] y, int n)
			{
				m_say = (string[])say.Clone();
				m_responses = ( responses == null ) ? new object[0] : (object[])responses.Clone();
				m_sfx = ( sfx == null ) ? new string[0] : (string[])sfx.Clone();
				m_animIds = ( animIds == null ) ? new int[0] : (int[])animIds.Clone();
				m_x = ( x == null ) ? new float[0] : (float[])x.Clone();
				m_y = ( y == null ) ? new float[0] : (float[])y.Clone();
				// For 3 prompts and n 2 this gives 6, said as 0, 1, 2, 0, 1, 2.
				m_total = say.Length * n;
			} // Prompts()

			public bool Done
			{
				get { return ( m_given >= m_total ); }
			} // Done

			// True the first time only: the registration is old from now.
			public bool TakeFresh()
			{
				bool fresh = m_fresh;
				m_fresh = false;
				return fresh;
			} // TakeFresh()

			// The index of the prompt to give now.
			public int TakeNext()
			{
				return ( m_given++ % m_say.Length );
			} // TakeNext()

			public void Respond(int i)
			{
				// A missing or null response falls back to the say text.
				object phrase = ( i < m_responses.Length && m_responses[i] != null ) ? m_responses[i] : m_say[i];
				Sound.say(phrase);

				if ( i < m_sfx.Length )
				{
					Sound.Sfx(m_sfx[i]);
				} // if

				// A missing entry means no animation, and a position of (0, 0).
				int animId = ( i < m_animIds.Length ) ? m_animIds[i] : -1;
				float x = ( i < m_x.Length ) ? m_x[i] : 0f;
				float y = ( i < m_y.Length ) ? m_y[i] : 0f;
				StartHelpAnimation(animId, x, y);
			} // Respond()

			// Ids of 1000 and up flash a control (World.StartHelpFlash: tools 1001-1081, project studio
			// 1091-1097, the accessories' studios 2001-2038); 100-999 are the tools invitation
			// (StartHelpToolsInvite); 0-99 are the help buddy's actions at (x, y) (StartHelpBuddy).
			private static void StartHelpAnimation(int animId, float x, float y)
			{
				DACS.Nodes.World world = DACS.Nodes.World.theWorld;
				if ( world == null || animId < 0 )
				{
					return;
				} // if

				if ( animId >= 1000 )
				{
					world.StartHelpFlash(animId);
				} // if
				else if ( animId >= 100 )
				{
					world.StartHelpToolsInvite(animId);
				} // else if
				else
				{
					world.StartHelpBuddy(x, y, animId);
				} // else
			} // StartHelpAnimation()
		}
	}
}
