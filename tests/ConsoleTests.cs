/*
 * Drives DACS through simulated console input in xUnit tests. Each test starts from a free drawing
 * or a started World, sends keys and taps through Program, then asserts on the World's current
 * tray, tool, menu, child nodes or layer texels. FreeDrawing is the shared starting point for most
 * of them, and DrawingTests reuses it. Texel reads always lock a layer, take one element and
 * unlock it again. Tray thumbnails are found by the handler names that Program.Handlers reports
 * for each node, not by position.
 */
using System;
using System.Windows.Forms;
using Xunit;

using DACS.Images;
using DACS.Nodes;
using DACS.Nodes.MenuComponents;
using DACS.Nodes.MenuComponents.SubMenuComponents;
using DACS.Nodes.PaintingTools;

namespace DACS.Tests
{
	// The console drives DACS: its buttons, drawer and switches reach the World (SwitchWatcher).
	public class ConsoleTests
	{
		// The Base studio's free-paint button: a free drawing with the drawer open.
		public static World FreeDrawing()
		{
			// The Base studio is entered afresh, and the free-paint handler is tapped by name, so
			// this helper depends on that handler existing in the studio menu.
			World world = Program.Studio(Node.AcsID.AcsBase);
			Program.Tap("FreepaintClick");
			Assert.True(world.IsPaintingEnabled());
			// D is pressed only when the drawer is off, because the tests treat D as a toggle (the
			// next test presses it once to shut the drawer), so the helper returns with the drawer
			// enabled.
			if (!DACS_IO.Console.theConsole.isDrawerEnabled())
				Program.Press(Keys.D);
			return world;
		}

		[Fact]
		public void ToolButtonsOpenTheirTraysWithTheDrawerOpen()
		{
			World world = FreeDrawing();
			// The two arrays are paired by index, F1 with PencilTray through F10 with
			// OnscreenKeyboard, so they must keep the same length and order.
			Keys[] keys = { Keys.F1, Keys.F2, Keys.F3, Keys.F4, Keys.F5, Keys.F6, Keys.F7, Keys.F8, Keys.F9, Keys.F10 };
			string[] trays = { "PencilTray", "BrushTray", "SprayTray", "StampTray", "PaintBucketTray", "EraserTray",
				"FullscreenEraseTray", "SpecialEffectsTray", "BackgroundTray", "OnscreenKeyboard" };
			for (int i = 0; i < keys.Length; i++)
			{
				Program.Press(keys[i]);
				// The tray is compared by class name, so a renamed tray class breaks this test
				// without a compile error.
				Assert.Equal(trays[i], world.GetCurrentTray().GetType().Name);
			}
		}

		[Fact]
		public void ToolButtonsTakeTheToolAtOnceWithTheDrawerShut()
		{
			World world = FreeDrawing();
			Program.Press(Keys.D);
			Assert.False(DACS_IO.Console.theConsole.isDrawerEnabled());
			// The tray's closing is polled with Program.Until, limit 5, rather than asserted at
			// once, before any tool key is pressed.
			Assert.True(Program.Until(delegate { return world.GetCurrentTray().IsClosed(); }, 5));
			Program.Press(Keys.F2);
			// With the drawer shut, F2 makes PencilTray current and the brush the current tool in
			// one step; these two asserts pin that pairing.
			Assert.IsType<PencilTray>(world.GetCurrentTray());
			Assert.IsType<BrushPaintingTool>(world.GetCurrentPaintingTool());
			Program.Press(Keys.D);
			// Opening the drawer again reopens the tray that F2 made current.
			Assert.False(world.GetCurrentTray().IsClosed());
		}

		[Fact]
		public void UtilityHomeAndPowerButtons()
		{
			World world = FreeDrawing();
			Program.Press(Keys.U);
			Assert.IsType<ChildUtilityMenu>(Program.CurrentMenu());
			Program.Tap("okButton_Click");
			// Leaving the child utility menu with OK must give painting back.
			Assert.True(world.IsPaintingEnabled());

			// home asks to save the drawing, then returns to the studio
			Program.Press(Keys.Home);
			Assert.IsType<SaveProjectMenu>(Program.CurrentMenu());
			Program.Tap("OnClickNo");
			Assert.IsType<ProjectStudioMenu>(Program.CurrentMenu());

			// power off asks for the shutdown password when one is set
			PersistentData.setValueOf("PasswordSet", "Y");
			Program.Press(Keys.F12);
			Assert.IsType<PasswordControl>(Program.CurrentMenu());
			Program.Press(Keys.F12);
			PersistentData.setValueOf("PasswordSet", "N");
		}

		[Fact]
		public void UnpluggingShowsTheExitBuddyAndPluggingInRemovesIt()
		{
			World world = Program.Started();
			world.StartGlobalChoiceMenu();
			// The child node count is taken after the global choice menu starts, so the count
			// compares the states before and after unplugging only.
			int before = world.m_childNode.Count;
			Program.Press(Keys.Insert);
			Assert.False(DACS_IO.Console.theConsole.DACSConsoleConnected);
			// Unplugging adds exactly one child node to the World, and plugging in again must
			// remove it, leaving the count where it started.
			Assert.Equal(before + 1, world.m_childNode.Count);
			Program.Press(Keys.Insert);
			Assert.True(DACS_IO.Console.theConsole.DACSConsoleConnected);
			// After reconnecting, console communication is expected to be busy rather than idle.
			Assert.False(DACS_IO.Console.theConsole.isConsoleCommunicationIdle());
			Assert.Equal(before, world.m_childNode.Count);
		}

		[Fact]
		public void PaintBucketFillsTheForegroundAndUndoTakesItBack()
		{
			World world = FreeDrawing();
			Program.Press(Keys.F5);
			Program.Tap(300, 300);
			// Both coordinates are 300, so the [y, x] order of the locked array does not matter
			// here; the alpha is the top byte, hence the shift by 24.
			uint filled = EnvironmentTests.Layer("m_currForeground").LockSurface()[300, 300];
			EnvironmentTests.Layer("m_currForeground").UnlockSurface();
			Assert.Equal(0xffu, filled >> 24);
			Program.Press(Keys.Z);
			uint undone = EnvironmentTests.Layer("m_currForeground").LockSurface()[300, 300];
			EnvironmentTests.Layer("m_currForeground").UnlockSurface();
			// After undo the filled texel's alpha is back to 0, that is, transparent.
			Assert.Equal(0u, undone >> 24);
		}
	}
}

namespace DACS.Tests
{
	// A free drawing, through the trays the console opens.
	public class DrawingTests
	{
		private static uint Texel(string layer, int x, int y)
		{
			// The locked array is indexed row first, so x and y are swapped relative to this
			// helper's parameters.
			uint t = EnvironmentTests.Layer(layer).LockSurface()[y, x];
			EnvironmentTests.Layer(layer).UnlockSurface();
			return t;
		}

		[Fact]
		public void SpecialEffectChangesTheLayers()
		{
			ConsoleTests.FreeDrawing();
			// The background starts as opaque white (0xffffffff); effect choice 4 is expected to
			// turn it opaque black and undo to restore it.
			Assert.Equal(0xffffffffu, Texel("m_currBackground", 500, 500));
			Program.Press(Keys.F8);
			Program.Tap("effectChoice_4");
			Assert.Equal(0xff000000u, Texel("m_currBackground", 500, 500));
			Program.Press(Keys.Z);
			Assert.Equal(0xffffffffu, Texel("m_currBackground", 500, 500));
		}

		// The thumbnail whose tap runs the handler with the given index, the strip moved on by the button
		// that runs arrow's handlers until it shows.
		private static Node Thumbnail(string handler, int index, string arrow)
		{
			// Handlers(n) gives names each followed by a space, so a leading space makes " handler
			// " match whole names only; the Selection cast runs only after that match, because &&
			// short-circuits.
			Predicate<Node> shown = delegate(Node n)
				{ return (" " + Program.Handlers(n)).Contains(" " + handler + " ") && ((Selection)n).GetRelativeSelectionIndex() == index; };
			// With a null arrow the strip is not moved; otherwise the arrow button, matched by its
			// exact handler string, is tapped up to 12 times, and the result stays null if the
			// thumbnail never shows.
			for (int i = 0; i < 12 && arrow != null && Program.Find(shown) == null; i++)
				Program.Tap(Program.Find(delegate(Node n) { return Program.Handlers(n) == arrow; }));
			return Program.Find(shown);
		}

		[Fact]
		public void PencilShapesAndAColourFromThePalette()
		{
			World world = ConsoleTests.FreeDrawing();
			Program.Press(Keys.F1);
			string shapes = "";
			// Thumbnails 0 to 4 must give the five shapes in this order; each type name is added
			// with a trailing space, matching the expected string.
			for (int i = 0; i < 5; i++)
			{
				Program.Tap(Thumbnail("SetNewPencilTool", i, null));
				shapes += world.GetCurrentPaintingTool().GetType().Name + " ";
			}
			Assert.Equal("FreestylePaintingTool LinePaintingTool CirclePaintingTool TrianglePaintingTool RectanglePaintingTool ", shapes);

			// the first eight sprays reveal, the others scatter
			Program.Press(Keys.F3);
			Program.Tap("SetPaintingToolPaintMedium");
			Assert.IsType<RevealSprayPaintingTool>(world.GetCurrentPaintingTool());
			// Index 8 is the ninth spray, the first one expected to scatter; the strip is moved by
			// the button whose handlers are buttonAny_Click and RotateToNext.
			Program.Tap(Thumbnail("SetPaintingToolPaintMedium", 8, "buttonAny_Click RotateToNext "));
			Assert.IsType<ScatterSprayPaintingTool>(world.GetCurrentPaintingTool());

			Program.Press(Keys.C);
			ColorPicker picker = world.GetCurrentColorPicker();
			Assert.True(picker.m_isActive);
			Program.Tap(500, 370);	// the middle of the 16 x 16 colours
			Assert.False(picker.m_isActive);
			// The colour picked from the middle of the palette is expected to be 0xffe0e0e0, alpha
			// included.
			Assert.Equal(0xffe0e0e0u, world.GetCurrentPaintingTool().GetCurrentPaintMediumColor());
		}

		[Fact]
		public void StampsSoundStampsAndTypedText()
		{
			World world = ConsoleTests.FreeDrawing();
			Program.Press(Keys.F4);
			Program.Tap("SetPaintingToolPaintMedium");
			Assert.IsType<StampPaintingTool>(world.GetCurrentPaintingTool());
			Assert.Null(Node.soundMedium);

			// the category strip moves one category a tap; the sound stamps are the Base pack's category 11
			Program.Tap(Program.Find(delegate(Node n) { return Program.Handlers(n) == "stampAny_Click RotateToNext "; }));
			// After one tap on the category arrow, category 1's thumbnail must be visible.
			Assert.NotNull(Thumbnail("LoadStampCategory", 1, null));
			Program.Tap(Thumbnail("LoadStampCategory", 11, "stampAny_Click RotateToNext "));
			Program.Tap("SetPaintingToolPaintMedium");
			Assert.NotNull(Node.soundMedium);
			// The record of played sounds is cleared here, so the NotEmpty check sees only what
			// the tap at (500, 500) played.
			Microsoft.DirectX.AudioVideoPlayback.Audio.Played.Clear();
			Program.Tap(500, 500);
			Assert.NotEmpty(Microsoft.DirectX.AudioVideoPlayback.Audio.Played);

			// typed text becomes a stamp of its own
			Program.Press(Keys.F10);
			Program.Type("HI");
			// The fully qualified name avoids a clash with System.Windows.Forms.TextBox, which the
			// usings bring in.
			Assert.Equal("HI", ((DACS.Nodes.MenuComponents.TextBox)Program.Find(delegate(Node n) { return n is DACS.Nodes.MenuComponents.TextBox; })).Text);
			Program.Tap("click_OK");
			PaintingTool tool = world.GetCurrentPaintingTool();
			Assert.IsType<StampPaintingTool>(tool);
			// m_paintMedium is private and is read by reflection; the typed text becomes a stamp
			// 1024 texels wide.
			Assert.Equal(1024f, ((DACS.Images.TextureImage)Program.Field(typeof(PaintingTool), "m_paintMedium").GetValue(tool)).Width());
		}

		[Fact]
		public void ABackgroundPictureIsLoadedFromTheTray()
		{
			ConsoleTests.FreeDrawing();
			Program.Press(Keys.F9);
			Program.Tap(Thumbnail("LoadBackground", 1, null));
			// m_backgroundImgIndex is a static field, hence GetValue(null); loading thumbnail 1
			// must set it to 1.
			Assert.Equal(1, (int)Program.Field(typeof(Node), "m_backgroundImgIndex").GetValue(null));
			Assert.Equal(Node.PaintedLayers.Background, Node.m_lastPaintedLayers);	// undo takes back the background
			// This button is matched by the exact string "RotateToNext ", so a button with further
			// handlers is not tapped.
			Program.Tap(Program.Find(delegate(Node n) { return Program.Handlers(n) == "RotateToNext "; }));
			Assert.NotNull(Thumbnail("LoadBackgroundCategory", 1, null));	// the category strip moves one category a tap
		}

		[Fact]
		public void FullScreenEraseClearsThePicture()
		{
			World world = ConsoleTests.FreeDrawing();
			Program.Press(Keys.F5);
			Program.Tap(300, 300);
			Assert.Equal(0xffu, Texel("m_currForeground", 300, 300) >> 24);
			Program.Press(Keys.F7);
			Program.Tap("choice0");
			// The FullScreenEraser node exists while the erase runs; its disappearance, waited for
			// with limit 30, marks the end of the erase before the texel is checked.
			Assert.True(Program.Until(delegate
			{
				return Program.Find(delegate(Node n) { return n is FullScreenEraser; }) == null;
			}, 30));
			Assert.Equal(0u, Texel("m_currForeground", 300, 300) >> 24);
		}
	}
}
