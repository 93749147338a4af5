using System;
using System.Collections;
using System.Reflection;
using Keys = System.Windows.Forms.Keys;
using Message = System.Windows.Forms.Message;

using DACS.Images;
using DACS.Nodes;
using DACS.Nodes.MenuComponents;
using DACS.Nodes.MenuComponents.Buttons;

namespace DACS.Tests
{
	// DACS as its Main joins it (DACSForm.Start, then a frame at a time), driven through the console as a user would.
	public static class Program
	{
		/// <summary>
		/// The console of the first start, restored for every later test.
		/// </summary>
		private static DACS_IO.Console s_console;

		public delegate bool Condition();

		public static World Started()
		{
			// World.theWorld outlives each test, so DACS starts only once unless a test switched
			// it off.
			if (World.theWorld == null || DACSForm.theForm.IsDisposed)		// not started, or switched off by a test
			{
				// The static outlives the disposed form, so it is cleared before a restart.
				Field(typeof(DACSForm), "m_shuttingDown").SetValue(null, false);
				DACSForm.Start();
				s_console = DACS_IO.Console.theConsole;
			}
			DACS_IO.Console.theConsole = s_console;		// a MiniApp made in another test has its own
			return World.theWorld;
		}

		// The pack's project studio, with no drawing to save.
		public static World Studio(Node.AcsID pack)
		{
			World world = Started();
			// The pack is set before Clear and the studio menu, so they open for it.
			Node.m_AcsActive = pack;
			world.Clear();
			world.StartProjectStudioMenu();
			return world;
		}

		public static void Frames(int count)
		{
			for (int i = 0; i < count; i++)
				DACSForm.Frame();
		}

		// Runs frames until the condition holds, for at most the given seconds.
		public static bool Until(Condition condition, int seconds)
		{
			int end = Environment.TickCount + seconds * 1000;
			while (!condition())
			{
				// The condition is checked first: one already true returns true with no frames
				// run.
				if (Environment.TickCount > end)
					return false;
				DACSForm.Frame();
			}
			return true;
		}

		// A console control: its key, as the console stand-in reads it.
		public static void Press(Keys key)
		{
			Message m = Message.Create(DACSForm.theForm.Handle, 0x0100, (IntPtr)(int)key, IntPtr.Zero);
			s_console.PreFilterMessage(ref m);
			// Two frames let the console read the key and act on it.
			Frames(2);
			// a tray slides open or shut before it takes the stylus
			Until(delegate
			{
				Tray tray = World.theWorld.GetCurrentTray();
				// No tray counts as closed.
				string state = tray == null ? "Closed" : Field(typeof(Tray), "m_currState").GetValue(tray).ToString();
				return state == "Open" || state == "Closed";
			}, 5);
		}

		// The stylus down and up at (x, y) in canvas pixels.
		public static void Tap(float x, float y)
		{
			// the console stand-in also queues this machine's pointer over any window of the process: not the stylus here
			((System.Collections.Queue)Field(typeof(DACS_IO.Console), "m_pending").GetValue(s_console)).Clear();
			// Moved first, so the stylus is at (x, y) when it goes down; a frame between down and
			// up makes them separate inputs.
			World.theWorld.OnStylusMove(x, y);
			World.theWorld.OnStylusDown(x, y);
			Frames(1);
			World.theWorld.OnStylusUp(x, y);
			Frames(2);
		}

		// Taps the middle of the button (or thumbnail) on screen whose Click runs the named method.
		public static void Tap(string clickHandler)
		{
			Tap(FindButton(clickHandler));
		}

		public static void Tap(Node node)
		{
			float w, h;
			if (node is Button)
			{
				TextureImage image = ((TextureImage[])Field(typeof(Button), "m_buttonImage").GetValue(node))[0];
				w = image.Width();
				h = image.Height();
			}
			else
			{
				// Convert accepts whichever numeric type Width and Height return.
				w = Convert.ToSingle(node.GetType().GetMethod("Width", System.Type.EmptyTypes).Invoke(node, null));
				h = Convert.ToSingle(node.GetType().GetMethod("Height", System.Type.EmptyTypes).Invoke(node, null));
			}
			float x = (float)node.GetType().GetMethod("WorldCoordTopLeftX").Invoke(node, null);
			float y = (float)node.GetType().GetMethod("WorldCoordTopLeftY").Invoke(node, null);
			// For example, top-left (100, 40) and a 64×32 image tap (132, 56).
			Tap(x + w / 2, y + h / 2);
		}

		// Types the letters on the on-screen keys.
		public static void Type(string letters)
		{
			foreach (char c in letters)
			{
				// Copied so each delegate sees its own letter.
				char letter = c;
				Tap(Find(delegate(Node n)
				{
					FieldInfo key = Field(n.GetType(), "m_keyLetter");
					// Nodes without m_keyLetter are skipped before the field is read.
					return n is Button && key != null && (char)key.GetValue(n) == letter;
				}));
			}
		}

		// The handlers that a button or thumbnail runs when it is tapped, each followed by a space.
		public static string Handlers(Node n)
		{
			// Click is read as the field holding its delegate; a node without it yields an empty
			// string.
			FieldInfo field = Field(n.GetType(), "Click");
			Delegate click = field != null ? field.GetValue(n) as Delegate : null;
			string names = "";
			if (click != null)
				foreach (Delegate d in click.GetInvocationList())
					names += d.Method.Name + " ";
			return names;
		}

		public static Node FindButton(string clickHandler)
		{
			// Padding with spaces matches whole names only: " ColouringClick " contains "
			// ColouringClick ", while " Click " does not.
			Node button = Find(delegate(Node n) { return (" " + Handlers(n)).Contains(" " + clickHandler + " "); });
			if (button == null)
				throw new InvalidOperationException("no button on screen runs " + clickHandler);
			return button;
		}

		// The first node on screen that matches: the World's children and the menus' components, depth first.
		public static Node Find(Predicate<Node> match)
		{
			// The table stops a node reached twice, or through a cycle, from being searched again.
			return Find(World.theWorld, match, new Hashtable());
		}

		private static Node Find(Node node, Predicate<Node> match, Hashtable seen)
		{
			if (node == null || seen.Contains(node))
				return null;
			seen.Add(node, node);
			if (match(node))
				return node;
			// DeclaredOnly at each level of the hierarchy reaches private fields of base classes
			// without listing a field twice.
			for (Type type = node.GetType(); type != null; type = type.BaseType)
				foreach (FieldInfo f in type.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly))
				{
					object value = f.GetValue(node);
					ArrayList[] lists = value as ArrayList[];
					if (value is ArrayList)
						lists = new ArrayList[] { (ArrayList)value };
					// The parent is skipped so the search goes only downwards.
					if (value is Node && f.Name != "m_parentNode")
						lists = new ArrayList[] { new ArrayList(new object[] { value }) };
					if (lists == null)
						continue;
					foreach (ArrayList list in lists)
						if (list != null)
							foreach (object child in list)
							{
								Node found = child is Node ? Find((Node)child, match, seen) : null;
								if (found != null)
									return found;
							}
				}
			return null;
		}

		public static FieldInfo Field(Type type, string name)
		{
			for (; type != null; type = type.BaseType)
			{
				// Private fields of a base class are found only on that class, hence the walk;
				// statics are included, and null means no such field.
				FieldInfo f = type.GetField(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly);
				if (f != null)
					return f;
			}
			return null;
		}

		public static Menu CurrentMenu()
		{
			return World.theWorld.GetCurrentMenu();
		}
	}
}
