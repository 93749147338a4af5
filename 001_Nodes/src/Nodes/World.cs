/*
 * The root container of the running scene. It holds a flat child list (project, painting tool,
 * tray, colour picker, cursor, menus, animations, erasers) and finds the current node of each kind
 * by scanning for the first child of that type. Screens change by clearing the list and adding new
 * nodes. StoreWorldState and RestoreWorldState park the list in a static field so a utility menu
 * can cover the drawing and hand it back later. Tool changes funnel into
 * SetPaintingToolPaintMedium, which derives a tool type from the tray, m_console and m_visitProj
 * flags. Stylus and tray events go to every child in list order, and Render draws the children in
 * that same order.
 */
namespace DACS.Nodes
{
	using System;
	using System.Collections;
	using System.Drawing;

	/// <summary>
	/// Every constructor call overwrites the static theWorld, so World.theWorld always refers to
	/// the most recently constructed instance.
	/// </summary>
	public sealed class World : Container
	{
		/// <summary>
		/// Static handle through which this class's own methods and other code reach the scene, for
		/// example StartGlobalChoiceMenu calls World.theWorld.ExitHelpBuddy.
		/// </summary>
		public static World theWorld;

		public World(Node parentNode)
			: base(parentNode)
		{
			World.theWorld = this;
		} // World()

		/// <summary>
		/// Dispose runs first, while the children are still listed, and only then is the list
		/// emptied so the container can be refilled. Nodes parked in prevWorld are not in the list
		/// at that point, so they survive.
		/// </summary>
		public void Clear(Container c)
		{
			c.Dispose();
			c.m_childNode.Clear();
		} // Clear()

		/// <summary>
		/// Used by every screen switch (StartMenu, StartProject, the splash and intro starters and
		/// RestoreWorldState), so the whole current screen is disposed each time.
		/// </summary>
		public void Clear()
		{
			this.Clear(this);
		} // Clear()

		/// <summary>
		/// Linear scan that returns the first child that is a PaintingTool or subclass, or null
		/// when there is none. The tool-replacing methods remove the old tool before adding a new
		/// one, so the first match is the one in use.
		/// </summary>
		public Nodes.PaintingTools.PaintingTool GetCurrentPaintingTool()
		{
			int childIndex;

			for ( childIndex = 0; childIndex < m_childNode.Count; childIndex++ )
			{
				Node current = (Node)m_childNode[childIndex];

				if ( current is Nodes.PaintingTools.PaintingTool )
				{
					return ((Nodes.PaintingTools.PaintingTool)current);
				} // if
			} // for
			return (null);
		} // GetCurrentPaintingTool()

		/// <summary>
		/// Same first-match scan for the ColorPicker; null when none is present, as on menu
		/// screens, and every caller checks for that.
		/// </summary>
		public Nodes.MenuComponents.ColorPicker GetCurrentColorPicker()
		{
			int childIndex;

			for ( childIndex = 0; childIndex < m_childNode.Count; childIndex++ )
			{
				Node current = (Node)m_childNode[childIndex];

				if ( current is Nodes.MenuComponents.ColorPicker )
				{
					return ((Nodes.MenuComponents.ColorPicker)current);
				} // if
			} // for
			return (null);
		} // GetCurrentColorPicker()

		/// <summary>
		/// Returns the first Cursor child or null. The stylus handlers use it for hot-point offsets
		/// and the tool methods use it to swap the cursor image.
		/// </summary>
		public Cursor GetCurrentCursor()
		{
			int childIndex;

			for ( childIndex = 0; childIndex < m_childNode.Count; childIndex++ )
			{
				Node current = (Node)m_childNode[childIndex];

				if ( current is Cursor )
				{
					return ((Cursor)current);
				} // if
			} // for
			return (null);
		} // GetCurrentCursor()

		/// <summary>
		/// Returns the first Tray child or null. InsertTray removes any old tray first, so there is
		/// normally at most one.
		/// </summary>
		public Nodes.MenuComponents.Tray GetCurrentTray()
		{
			int childIndex;

			for ( childIndex = 0; childIndex < m_childNode.Count; childIndex++ )
			{
				Node current = (Node)m_childNode[childIndex];

				if ( current is Nodes.MenuComponents.Tray )
				{
					return ((Nodes.MenuComponents.Tray)current);
				} // if
			} // for
			return (null);
		} // GetCurrentTray()

		/// <summary>
		/// Returns the first Menu child. StartMenu clears the list before adding a menu, so only
		/// one menu is live after each switch.
		/// </summary>
		public Nodes.MenuComponents.Menu GetCurrentMenu()
		{
			int childIndex;

			for ( childIndex = 0; childIndex < m_childNode.Count; childIndex++ )
			{
				Node current = (Node)m_childNode[childIndex];

				if ( current is Nodes.MenuComponents.Menu )
				{
					return ((Nodes.MenuComponents.Menu)current);
				} // if
			} // for
			return (null);
		} // GetCurrentMenu()
       

		/// <summary>
		/// Returns the project node in the list, which can differ from m_rememberedProject. For
		/// example, after StartMenu has cleared the list this returns null while
		/// m_rememberedProject is still set.
		/// </summary>
		public Nodes.Projects.Project GetCurrentProject()
		{
			int childIndex;

			for ( childIndex = 0; childIndex < m_childNode.Count; childIndex++ )
			{
				Node current = (Node)m_childNode[childIndex];

				if ( current is Nodes.Projects.Project )
				{
					return ((Nodes.Projects.Project)current);
				} // if
			} // for

			return (null);
		} // GetCurrentProject()

		/// <summary>
		/// The null check short-circuits before IsEnded and GetCurrentProjectStep are called. Most
		/// tool and tray starters return immediately when this is false, which keeps them inert on
		/// menu screens and at the end of a project.
		/// </summary>
		public bool IsPaintingEnabled()
		{
			return ( m_rememberedProject != null && !m_rememberedProject.IsEnded() 
				&& m_rememberedProject.GetCurrentProjectStep().IsPaintable() );
		} // IsPaintingEnabled()

		/// <summary>
		/// Places a zero-size KeyboardButton showing one fixed frame at the given position and
		/// appends it last, without sorting. RemoveExitBuddy relies on it staying the last child.
		/// </summary>
		public void ExitHelpBuddy(float topLeftX, float topLeftY, int buddyActionIndex)
		{
			Images.TextureImage exitCell = new Images.TextureImage(FilePaths.BaseBuddyAnimation + "/A1BA25/A1BA25F001.png");

			Nodes.MenuComponents.Buttons.KeyboardButton exitHelpBuddy = new Nodes.MenuComponents.Buttons.KeyboardButton(
				this, topLeftX, topLeftY, 0.0f, 0.0f, ' ', exitCell, null);
			m_childNode.Add(exitHelpBuddy);
		}

		/// <summary>
		/// Convenience overload that starts the help animation with no completion handler.
		/// </summary>
		public void StartHelpBuddy(float topLeftX, float topLeftY, int buddyActionIndex)
		{
			this.StartHelpBuddy(topLeftX, topLeftY, buddyActionIndex, null);
		}// StartHelpBuddy()

		/// <summary>
		/// Resolves a folder for the active character, loads every .png in it as animation cells,
		/// and plays them from key time 0 to key time 2000 at scale 1. For example, with AcsDino
		/// and index 8 the folder is DinoBuddyAnimation + "/" + "A3BA11/", because entry 8 of each
		/// table follows the eighth folder.
		/// </summary>
		public void StartHelpBuddy(float topLeftX, float topLeftY, int buddyActionIndex,
								   AnimationFinishedEventHandler handler)
		{
			// First set up buddyLookupTable for the character.
			m_buddyLookupTable = m_buddyInitialization[0];

			// The index is checked against the base table only. All five tables have 22 entries,
			// so 0..21 is valid for every character, and anything else returns with nothing shown.
			if (buddyActionIndex < 0 || buddyActionIndex >= m_buddyLookupTable.Length )
			{
				return;
			}// if ...

			 string newImage = m_buddyLookupTable[buddyActionIndex];
			
			string fullPathToAnim = FilePaths.BaseBuddyAnimation + "/";
											  
			// These are separate ifs rather than else-ifs, but m_AcsActive holds a single value,
			// so at most one of them replaces the base table and folder; AcsBase matches none and
			// keeps both.
			if (m_AcsActive == AcsID.AcsRalvovik)
			{
				m_buddyLookupTable = m_buddyInitialization[1];
				fullPathToAnim = FilePaths.RalvovikBuddyAnimation + "/";

				newImage = m_buddyLookupTable[buddyActionIndex];
			}// if ...

			 if (m_AcsActive == AcsID.AcsTalrefen)
			{
				m_buddyLookupTable = m_buddyInitialization[2];
				fullPathToAnim = FilePaths.TalrefenBuddyAnimation + "/";

				newImage = m_buddyLookupTable[buddyActionIndex];
			}// if ...

			 if (m_AcsActive == AcsID.AcsDino)
			{
				m_buddyLookupTable = m_buddyInitialization[3];
				fullPathToAnim = FilePaths.DinoBuddyAnimation + "/";

				newImage = m_buddyLookupTable[buddyActionIndex];
			}// if ...

			if (m_AcsActive == AcsID.AcsPritevio)
			{
				m_buddyLookupTable = m_buddyInitialization[4];
				fullPathToAnim = FilePaths.PritevioBuddyAnimation + "/";

				newImage = m_buddyLookupTable[buddyActionIndex];
			}// if ...

			// Every file matching *.png under the chosen folder becomes one animation cell, in the
			// order getFilePaths returns them.
			string[] filenames = FilePaths.getFilePaths(fullPathToAnim + newImage, "*.png");

			Images.TextureImage[] animCell = AnimationSequence2D.RetrieveAnimationCells(filenames);

			// Two key frames frame the animation: the first carries the cells at time 0, and the
			// second has no cells and marks time 2000 at the same position and scale.
			AnimationSequence2D.KeyFrame[] keyFrame = new AnimationSequence2D.KeyFrame[4];

			keyFrame[1] = new AnimationSequence2D.KeyFrame(animCell, 0, topLeftX, topLeftY, 1.0f, 1.0f);
			keyFrame[3] = new AnimationSequence2D.KeyFrame(null, 2000, topLeftX, topLeftY, 1.0f, 1.0f);


			AnimationSequence2D helpBuddy = new AnimationSequence2D(this);
			helpBuddy.m_keyFrame.Add(keyFrame[1]);
			helpBuddy.m_keyFrame.Add(keyFrame[3]);

			m_childNode.Add(helpBuddy);
			// The new animation is sorted into place among the other children, unlike the help
			// invites further down, which are only appended.
			m_childNode.Sort();

			// RemoveAnimation is subscribed before the caller's handler, so when Finished fires
			// the animation children are already disposed and removed by the time the handler
			// runs.
			helpBuddy.Finished += new AnimationFinishedEventHandler(RemoveAnimation);
			if ( handler != null )
			{
				helpBuddy.Finished += new AnimationFinishedEventHandler(handler);
			}
			
			helpBuddy.StartAnimation();
		} // StartHelpBuddy()

		/// <summary>
		/// Removes every AnimationSequence2D child, not only the one that finished. It walks
		/// backwards so that RemoveAt only shifts entries that have already been visited. If an
		/// exception occurs, the pass simply stops and lower-index children are left in place.
		/// </summary>
		public void RemoveAnimation()
		{
			int childIndex;

			try
			{
				for ( childIndex = m_childNode.Count - 1; childIndex >= 0; childIndex-- )
				{
					if ( m_childNode[childIndex] is AnimationSequence2D )
					{
						((AnimationSequence2D)m_childNode[childIndex]).Dispose();
						m_childNode.RemoveAt(childIndex);
					}
				} // for ...
			}
			catch (Exception)
			{
			}
		}// RemoveAnimation()
		
		/// <summary>
		/// Same backward removal, limited to animations whose m_animationID lies in the inclusive
		/// range; for example, loID 3 and hiID 5 removes IDs 3, 4 and 5 and keeps the rest.
		/// </summary>
		public void RemoveAnimation(int loID, int hiID)
		{
			int childIndex;

			try
			{
				for ( childIndex = m_childNode.Count - 1; childIndex >= 0; childIndex-- )
				{
					if ( m_childNode[childIndex] is AnimationSequence2D )
					{
						AnimationSequence2D ast = (AnimationSequence2D) m_childNode[childIndex];
						
						if ( loID <= ast.m_animationID && ast.m_animationID <= hiID )
						{
							ast.Dispose();
							m_childNode.RemoveAt(childIndex);
						}

					} // if ...
				} // for ...
			}
			catch (Exception)
			{
			}			
		}// RemoveAnimation()



       /// <summary>
       /// Removes the exit button only if it is still the last child; if anything was appended
       /// after it, nothing is removed. On an empty list the index -1 throws, and the catch turns
       /// that into a no-op.
       /// </summary>
       public void RemoveExitBuddy()
		{

			try
			{
			if ( m_childNode[m_childNode.Count - 1] is Nodes.MenuComponents.Buttons.KeyboardButton )
			{
			((Nodes.MenuComponents.Buttons.KeyboardButton)m_childNode[m_childNode.Count - 1]).Dispose();
			m_childNode.RemoveAt(m_childNode.Count - 1); 
			}
       
			}
			catch (Exception)
			{
			}
			

		}// RemoveExitBuddy()


		/// <summary>
		/// This and the next three starters only append, with no Sort, so the new node stays at the
		/// end of the list until some later call sorts it.
		/// </summary>
		public void StartHelpToolsInvite(int index)
		{
			m_childNode.Add(new HelpToolsInvite(this, index));
		} // StartHelpToolsInvite()

		public void StartHelpSupplyInvite(int index)
		{
			m_childNode.Add(new HelpSupplyInvite(this, index));
		} // StartHelpSupplyInvite()

		public void StartHelpFlash(int index)
		{
			m_childNode.Add(new HelpFlash(this, index));
		} // StartHelpFlash()

		public void StartFSEAnimation(FullScreenEraser.EraserType type)
		{
			m_childNode.Add(new FSEAnimation(this, type));
		} // StartFSEAnimation()

		/// <summary>
		/// Disables the full-screen-erase tray, if it is the current tray, and the static
		/// PaintingTool.m_enabled flag. RemoveFullScreenEraser turns both back on when the eraser
		/// finishes. IDs are grouped by tens: 0-3, 10-13, 20-23, 30-33 and 40-43.
		/// </summary>
		public void SetNewFullScreenEraser(int FSE_ID)
		{
			Nodes.MenuComponents.Tray currentTray = GetCurrentTray();
			Nodes.MenuComponents.FullscreenEraseTray fullscreenEraserTray;

			if ( currentTray is Nodes.MenuComponents.FullscreenEraseTray )
			{
				fullscreenEraserTray = (Nodes.MenuComponents.FullscreenEraseTray)currentTray;
				fullscreenEraserTray.Enabled = false;
			} // if

			Nodes.PaintingTools.PaintingTool.m_enabled = false;

			// Each case sets soundMedium first and then starts an eraser built with the case's
			// number and EraserType. StartDrawerOff uses only the first ID of each group (0, 10,
			// 20, 30 or 40), chosen by the active character.
			switch (FSE_ID)
			{
				case 00:
					soundMedium = "FSE_draw_01";
					SetNewFullScreenEraser(new FullScreenEraser(this, 600, FullScreenEraser.EraserType.Explosion));
					
					break;

				case 01:
					soundMedium = "FSE_draw_06";
					SetNewFullScreenEraser(new FullScreenEraser(this, 2000, FullScreenEraser.EraserType.Rain));
				
					break;

				case 02:
					soundMedium = "FSE_draw_04";
					SetNewFullScreenEraser(new FullScreenEraser(this, 2000, FullScreenEraser.EraserType.Spiral));
				
					break;

				case 03:
					soundMedium = "FSE_draw_02";
					SetNewFullScreenEraser(new FullScreenEraser(this, 6000, FullScreenEraser.EraserType.Vespa));
					
					break;

				case 10:
					soundMedium = "FSE_draw_01";
					SetNewFullScreenEraser(new FullScreenEraser(this, 1250, FullScreenEraser.EraserType.RalvovikFairy));
					
					break;

				case 11:
					soundMedium = "FSE_draw_02";
					SetNewFullScreenEraser(new FullScreenEraser(this, 1250, FullScreenEraser.EraserType.RalvovikRainbow));
				
					break;

				case 12:
					soundMedium = "FSE_draw_03";
					SetNewFullScreenEraser(new FullScreenEraser(this, 1250, FullScreenEraser.EraserType.RalvovikButterfly));
				
					break;

				case 13:
					soundMedium = "FSE_draw_04";
					SetNewFullScreenEraser(new FullScreenEraser(this, 2000, FullScreenEraser.EraserType.RalvovikFlower));
					
					break;

				case 20:
					soundMedium = null;

					SetNewFullScreenEraser(new FullScreenEraser(this, 4000, FullScreenEraser.EraserType.TalrefenBalloon));
					
					break;

				case 21:
					soundMedium = null;

					SetNewFullScreenEraser(new FullScreenEraser(this, 6000, FullScreenEraser.EraserType.TalrefenTiger));
				
					break;

				case 22:
					soundMedium = null;
				
					SetNewFullScreenEraser(new FullScreenEraser(this, 1250, FullScreenEraser.EraserType.TalrefenWaterfall));
				
					break;

				case 23:
				
					soundMedium = "TALREFEN_PIANO KEYS";
					SetNewFullScreenEraser(new FullScreenEraser(this, 4000, FullScreenEraser.EraserType.TalrefenMonkey));
                    				
					break;

				case 30:
					soundMedium = null;
					
					SetNewFullScreenEraser(new FullScreenEraser(this, 1250, FullScreenEraser.EraserType.DinoPtero));
					
					break;

				case 31:
					soundMedium = null;

					SetNewFullScreenEraser(new FullScreenEraser(this, 2000, FullScreenEraser.EraserType.DinoRoar));
				
					break;

				case 32:
					soundMedium = null;
					
					SetNewFullScreenEraser(new FullScreenEraser(this, 2500, FullScreenEraser.EraserType.DinoTail));
				
					break;

				case 33:
					soundMedium = null;

					SetNewFullScreenEraser(new FullScreenEraser(this, 2000, FullScreenEraser.EraserType.DinoWater));
					
					break;

				case 40:
					soundMedium = null;

					SetNewFullScreenEraser(new FullScreenEraser(this, 2250, FullScreenEraser.EraserType.PritevioClap));
					
					break;

				case 41:
					soundMedium = null;

					SetNewFullScreenEraser(new FullScreenEraser(this, 2000, FullScreenEraser.EraserType.PritevioRainbow));
					
					break;

				case 42:
					soundMedium = null;

					SetNewFullScreenEraser(new FullScreenEraser(this, 4000, FullScreenEraser.EraserType.PritevioSneak));
					
					break;

				case 43:
				
					soundMedium = null;
					SetNewFullScreenEraser(new FullScreenEraser(this, 4000, FullScreenEraser.EraserType.PritevioStars));
				
					break;
			} // switch ...
		} // SetNewFullScreenEraser()

		/// <summary>
		/// Adds the eraser and starts it. Finished is wired to RemoveFullScreenEraser, which later
		/// disposes it, re-enables the tools and sorts the list.
		/// </summary>
		public void SetNewFullScreenEraser(FullScreenEraser FSE)
		{
			m_childNode.Add(FSE);
			FSE.Finished += new FSEFinishedEventHandler(RemoveFullScreenEraser);
			FSE.StartFSE();
		} // SetNewFullScreenEraser()

		/// <summary>
		/// Disposes and removes FullScreenEraser children. The re-enabling below sits outside the
		/// try, so the tray and tools are turned back on even if the removal loop throws.
		/// </summary>
		public void RemoveFullScreenEraser()
		{
			int childIndex;

			try
			{
				for ( childIndex = 0; childIndex < m_childNode.Count; childIndex++ )
				{
					if ( m_childNode[childIndex] is FullScreenEraser )
					{
						((FullScreenEraser)m_childNode[childIndex]).Dispose();
						m_childNode.RemoveAt(childIndex);
					} // if
				} // for ...
			}
			catch (Exception)
			{
			}
			
			Nodes.MenuComponents.Tray currentTray = GetCurrentTray();
			Nodes.MenuComponents.FullscreenEraseTray fullscreenEraserTray;

			if ( currentTray is Nodes.MenuComponents.FullscreenEraseTray )
			{
				fullscreenEraserTray = (Nodes.MenuComponents.FullscreenEraseTray)currentTray;
				fullscreenEraserTray.Enabled = true;
			} // if

			Nodes.PaintingTools.PaintingTool.m_enabled = true;

			m_childNode.Sort();
		} // RemoveFullScreenEraser()

		/// <summary>
		/// Clear disposes everything currently shown before the splash node becomes the only child.
		/// </summary>
		public void StartDACSSplash()
		{
			Clear();
			m_childNode.Add(new DACSSplash(this));
		} // StartDACSSplash()

		public void StartIntroSequence()
		{
			Clear();
			m_childNode.Add(new DACSIntroSequence(this));
		} // StartIntroductionSequence()

		public void StartIntroduction(Node intro)
		{
			m_childNode.Add(intro);
		}

		/// <summary>
		/// The console is started before the menu is shown. Without a connected console, the exit
		/// help buddy is placed at (250, 200) after StartMenu's own inactivity cancel.
		/// </summary>
		public void StartGlobalChoiceMenu()
		{
			StartConsole();
			StartMenu(new Nodes.MenuComponents.GlobalChoiceMenu(this));

			if ( !DACS_IO.Console.theConsole.DACSConsoleConnected )
			{
				Inactivity.cancelResponseForInactivity();
				World.theWorld.ExitHelpBuddy(250, 200, 21);
			} // if
		} // StartGlobalChoiceMenu()

		/// <summary>
		/// Replaces the whole screen with the menu plus a pointing cursor and disables painting
		/// tools globally. RestoreWorldState and RemoveFullScreenEraser are what turn them back on.
		/// </summary>
		public void StartMenu( Nodes.MenuComponents.Menu menu )
		{
			// important: If not cancelled the current inactivity reaction will prompt
			// audio or animation during the menus, which is not desirable.
			Inactivity.cancelResponseForInactivity();

			// Anything not parked beforehand by StoreWorldState, including the project node and
			// tools, is disposed here. StoreWorldState empties the list itself, so parked nodes
			// are not reached by this Clear.
			Clear();
			m_childNode.Add(menu);
			m_childNode.Add(new Cursor(this, m_cursorTextureFileName[(int)CursorID.PointingCur]));
			m_childNode.Sort();

			Nodes.PaintingTools.PaintingTool.m_enabled = false;
		} // StartMenu()

    /// <summary>
    /// Does nothing when the global choice menu, the child utility menu itself, or a parent menu in
    /// password-creation mode is showing. Otherwise it parks the world and records
    /// "ChildUtilityMenu" so RestoreAUtilityMenu can rebuild this menu later.
    /// </summary>
    public void StartChildUtilityMenu()
		{
      Nodes.MenuComponents.Menu currentMenu = GetCurrentMenu();
      if ( currentMenu is DACS.Nodes.MenuComponents.GlobalChoiceMenu
        || currentMenu is DACS.Nodes.MenuComponents.ChildUtilityMenu
        || (currentMenu is DACS.Nodes.MenuComponents.ParentUtilityMenu &&
            ((DACS.Nodes.MenuComponents.ParentUtilityMenu)currentMenu).IsPassCreate())) return;
           

            StoreWorldState();
      m_utilityMenu = "ChildUtilityMenu";
      StartMenu(new Nodes.MenuComponents.ChildUtilityMenu(this));
		} // StartChildUtilityMenu()

		/// <summary>
		/// Parked child list and tool-enabled flag. They are static, so they are shared by every
		/// World and reachable from the static DisposeAndClearPrevWorld; an empty prevWorld means
		/// nothing is parked.
		/// </summary>
		static ArrayList prevWorld = new ArrayList();
		static bool prevToolsEnabled = false;

		public void StoreWorldState()
		{
			// We only store the world state once. Subsequuent Storage can overwrite the
			// world that we want to restore.
			if ( prevWorld.Count == 0 )
			{
				// The list is copied by reference and then emptied without disposing, so the
				// parked nodes stay alive. The drawer soft switch is forced off, and the value the
				// call returns is kept for RestoreWorldState to pass back.
				prevWorld.AddRange(m_childNode);
				prevToolsEnabled = Nodes.PaintingTools.PaintingTool.m_enabled;

				m_childNode.Clear();
				bDrawerSoftSwitchPrevState = DACS_IO.Console.theConsole.DrawerSoftSwitch(false);					 
			} // if
		} // StoreWorldState()

		/// <summary>
		/// Maps the string kept in m_utilityMenu back to a live menu. "PasswordControl Parental"
		/// reopens the child utility menu, and any other unmatched string does nothing.
		/// </summary>
		private void RestoreAUtilityMenu()
		{
			
			if ( m_utilityMenu == "ChildUtilityMenu" )
			{ 
				StartChildUtilityMenu();
			} // if
			else if ( m_utilityMenu == "GalleryMenu" )
			{
				StartMenu(new Nodes.MenuComponents.GalleryMenu(this));
			} // else if
			else if ( m_utilityMenu == "PasswordControl Parental" )
			{
				StartChildUtilityMenu();
			} // else if
			else if ( m_utilityMenu.StartsWith("ParentUtilityMenu") )
			{
				int tabIndex = 0;
				try
				{
					// Recovers the tab from the text WhichUtilityMenu wrote: "ParentUtilityMenu 2"
					// becomes " 2" after Replace, then "2" after Trim, then 2. If parsing fails,
					// the tab stays 0.
					tabIndex = Int32.Parse(m_utilityMenu.Replace("ParentUtilityMenu", "").Trim());
				} // try
				catch (Exception)
				{
				} // catch

				StartMenu(new Nodes.MenuComponents.ParentUtilityMenu(this, tabIndex));
			} // else if
		} // RestoreAUtilityMenu()

		/// <summary>
		/// When a utility menu was recorded and a PasswordControl is on screen, the password dialog
		/// was opened over that menu, so the menu is rebuilt and the parked world stays parked.
		/// </summary>
		public void RestoreWorldState()
		{
			if ( m_utilityMenu != ""
				    && GetCurrentMenu() is Nodes.MenuComponents.PasswordControl )
			{
				RestoreAUtilityMenu();
				return;
			} // if

			// Disposes the current screen, puts the parked nodes back in their stored order and
			// empties prevWorld so the next StoreWorldState can store again. It then restores the
			// tool flag, the recorded menu name and the drawer switch.
			Clear();
			m_childNode.AddRange(prevWorld);
			prevWorld.Clear();

			Nodes.PaintingTools.PaintingTool.m_enabled = prevToolsEnabled;	
			m_utilityMenu = "";

			DACS_IO.Console.theConsole.DrawerSoftSwitch(bDrawerSoftSwitchPrevState);
		} // RestoreWorldState()

		/// <summary>
		/// Used when the parked world will never be restored, as in StartProjectStudioMenu, so its
		/// nodes are disposed rather than merely dropped.
		/// </summary>
		public static void DisposeAndClearPrevWorld()
		{
			foreach ( Node n in prevWorld )
			{
				n.Dispose();
			} // foreach ...

			prevWorld.Clear();
		} // DisposeAndClearPrevWorld()

		/// <summary>
		/// Starts console communications before opening the parent utility menu in
		/// password-creation mode (the true argument).
		/// </summary>
		public void StartPasswordCreateMenu()
		{
			StartConsole();
			StartMenu(new Nodes.MenuComponents.ParentUtilityMenu(this, true));
		} // StartPasswordCreateMenu()

		/// <summary>
		/// RestoreWorldState and DACSForm.Shutdown are both handed to the password dialog with
		/// purpose "Shutdown"; PasswordControl decides which of them runs.
		/// </summary>
		public void StartShutdownPasswordMenu()
		{
			StartMenu(new Nodes.MenuComponents.PasswordControl(this, this.RestoreWorldState, DACSForm.Shutdown, "Shutdown"));
		} // StartShutdownPasswordMenu()

		/// <summary>
		/// Prefers the project in the list over the remembered one. In either case the save menu
		/// receives StartProjectStudioMenu as its continuation, so the studio opens after saving;
		/// with nothing savable it opens at once.
		/// </summary>
		public void ReturnToProjectStudio()
		{
			Nodes.Projects.Project currentProject = GetCurrentProject();

			// if not saved, save then go to Project Studio.
			// else if saved, go to Project Studio.
			if ( currentProject != null && currentProject.IsSavable() )
			{
				StartMenu(
					new Nodes.MenuComponents.SaveProjectMenu(
					this, currentProject, this.StartProjectStudioMenu)
				);
			} // if ...
			else if ( m_rememberedProject != null && m_rememberedProject.IsSavable() )
			{
				StartMenu(
					new Nodes.MenuComponents.SaveProjectMenu(
					this, m_rememberedProject, this.StartProjectStudioMenu)
				);
			} // else if ...
			else
			{
				StartProjectStudioMenu();
			} // else
		} // ReturnToProjectStudio()

		/// <summary>
		/// Without a remembered project this falls back to the studio. An ended BookProject is sent
		/// to End instead of StartProject, which would otherwise call Begin on an ended project.
		/// </summary>
		public void ReturnToProject()
		{
			if ( m_rememberedProject != null )
			{
				if ( m_rememberedProject is Nodes.Projects.BookProject
					&& m_rememberedProject.IsEnded() )
				{
					// Need to start at the end of the book, but End() does this
					m_rememberedProject.End();
				} // if ...
				else
				{
					StartProject(m_rememberedProject);
				} // else ...
			} // if ...
			else
			{
				StartProjectStudioMenu();
			} // else ...
		} // ReturnToProject()

		/// <summary>
		/// Encodes the current menu as a string that RestoreAUtilityMenu can decode later. For
		/// example, a ParentUtilityMenu on tab 3 gives "ParentUtilityMenu 3". A PasswordControl
		/// with any purpose other than "Parental", or no menu at all, gives "".
		/// </summary>
		private string WhichUtilityMenu()
		{
			Nodes.MenuComponents.Menu currentMenu = GetCurrentMenu();

			if (currentMenu == null)
				return "";
			else if ( currentMenu is Nodes.MenuComponents.ChildUtilityMenu )
			{
				return "ChildUtilityMenu";
			} // if ...
			else if ( currentMenu is Nodes.MenuComponents.GalleryMenu )
			{
				return "GalleryMenu";
			} // else if ...
			else if ( currentMenu is Nodes.MenuComponents.PasswordControl 
				&& ((Nodes.MenuComponents.PasswordControl)currentMenu).Purpose == "Parental" )
			{
				return "PasswordControl Parental";
			} // else if ...
			else if ( currentMenu is Nodes.MenuComponents.ParentUtilityMenu )
			{
				return ("ParentUtilityMenu " + ((Nodes.MenuComponents.ParentUtilityMenu)currentMenu).m_tabIndex);
			} // else if ...

			return "";
		} // WhichUtilityMenu()

		/// <summary>
		/// During password creation, the installation flag is written before DACSForm.Shutdown is
		/// called.
		/// </summary>
		public void StartPowerOff()
		{
			Nodes.MenuComponents.Menu currentMenu = GetCurrentMenu();

			if ( currentMenu is Nodes.MenuComponents.ParentUtilityMenu 
				&& ((Nodes.MenuComponents.ParentUtilityMenu)currentMenu).IsPassCreate() ) 
			{
				PersistentData.setValueOf("Installation", "1");
				DACSForm.Shutdown();
			} // if

			// The world is parked only when no utility menu is showing. With a utility menu up,
			// the world was parked when that menu opened, and RestoreWorldState will later return
			// to the recorded menu.
			m_utilityMenu = WhichUtilityMenu();

			if ( m_utilityMenu == "" )
			{
				this.StoreWorldState();
			} // if ...

			MenuComponents.MenuDoneCallback trigger;
			// Any stored value other than "N" routes shutdown through the password dialog; "N"
			// shuts down directly.
			if ( PersistentData.getValueOf("PasswordSet") != "N" )
			{
				trigger = new MenuComponents.MenuDoneCallback(StartShutdownPasswordMenu);
			} // if
			else
			{
				trigger = new Nodes.MenuComponents.MenuDoneCallback(DACSForm.Shutdown);
			} // else
			
			// If the remembered project can be saved, save it first.
			if ( m_rememberedProject != null && m_rememberedProject.IsSavable() )
			{
				StartMenu(
					new Nodes.MenuComponents.SaveProjectMenu(
					this, m_rememberedProject, trigger)
				 );
			} // if ...
			else
			{
				// Nothing to save, so the shutdown path runs immediately.
				trigger();
			} // else
		} // StartPowerOff()

		/// <summary>
		/// Resets the per-session state: visit counters, the remembered project (force-disposed),
		/// the parked world, the utility menu record, tool shape, lookup tables, and background and
		/// stamp selections. It then opens the studio menu that matches the active character.
		/// </summary>
		public void StartProjectStudioMenu()
		{	
			Nodes.MenuComponents.Menu currentMenu = GetCurrentMenu();
			if ( currentMenu is DACS.Nodes.MenuComponents.GlobalChoiceMenu
				|| (currentMenu is DACS.Nodes.MenuComponents.ParentUtilityMenu &&
				    ((DACS.Nodes.MenuComponents.ParentUtilityMenu)currentMenu).IsPassCreate())) return;
            
			// Reset project studio variables
			Array.Clear(m_visitProj, 0, m_visitProj.Length);

			if ( m_rememberedProject != null )
			{
				m_rememberedProject.ForceDispose();
				m_rememberedProject = null;
			} // if

			DisposeAndClearPrevWorld();
			m_utilityMenu = "";

			m_toolShape = 0;

			LoadLookupTables();
			m_backgroundCategoryIndex = 0;
			m_backgroundImgIndex = m_NULL_INDEX;
			m_stampCategoryIndex = 0;

			/* Project Studio */
			StartConsole();

			if ( m_AcsActive == AcsID.AcsBase )
			{
				StartMenu(new Nodes.MenuComponents.ProjectStudioMenu(this));
			} // if ...
			else if ( m_AcsActive == AcsID.AcsRalvovik )
			{
				StartMenu(new DACS.Nodes.MenuComponents.RalvovikProjectStudioMenu(this));
			} // else if ...
			else if ( m_AcsActive == AcsID.AcsTalrefen )
			{
				StartMenu(new DACS.Nodes.MenuComponents.TalrefenProjectStudioMenu(this));
			} // else if ...
			else if ( m_AcsActive == AcsID.AcsDino )
			{
				StartMenu(new DACS.Nodes.MenuComponents.DinoProjectStudioMenu(this));
			} // else if ...
			else if ( m_AcsActive == AcsID.AcsPritevio )
			{
				StartMenu(new DACS.Nodes.MenuComponents.PritevioProjectStudioMenu(this));
			} // else if ...

			// As in StartGlobalChoiceMenu, without a connected console the exit help buddy appears
			// at (250, 200). The studio prompt is spoken afterwards in every case.
			if ( !DACS_IO.Console.theConsole.DACSConsoleConnected )
			{
				Inactivity.cancelResponseForInactivity();
				World.theWorld.ExitHelpBuddy(250, 200, 21);
			} // if

      Sound.say("p03080");
		} // StartProjectStudioMenu()

		/// <summary>
		/// Drawer soft-switch state captured by StoreWorldState and handed back by
		/// RestoreWorldState.
		/// </summary>
		private bool bDrawerSoftSwitchPrevState = false;
		/// <summary>
		/// Selects a tool from the console drawer without inserting a new tray. It deactivates the
		/// colour picker and broadcasts OnTrayClose, then sets m_console so that
		/// SetPaintingToolPaintMedium picks this tool even if the current tray belongs to another
		/// one. Indices outside 0..10 change nothing further.
		/// </summary>
		public void StartDrawerOff(int toolIndex)
		{
			if ( !IsPaintingEnabled() ) 
				return;

			Nodes.PaintingTools.PaintingTool paintTool = GetCurrentPaintingTool();

			if ( paintTool == null )
				return;

			Inactivity.cancelResponseForInactivity();

			Nodes.MenuComponents.ColorPicker cp = GetCurrentColorPicker();

			if ( cp != null )
			{
				cp.m_isActive = false;
			} // if

			//turn off tray
			Nodes.MenuComponents.Tray tray = GetCurrentTray();

			if ( tray != null )
				OnTrayClose();

			switch ( toolIndex )
			{
				case 0:
				{
					
					m_console = ConsoleButton.Pencil;
					// Loads the first medium of tool 0, category 0, so the pencil draws with a
					// default medium before SetPaintingToolPaintMedium rebuilds it with index 0.
					Images.TextureImage ti = new Images.TextureImage(m_paintMediumTextureFileName[0][0][0]);					

					soundMedium = m_pencilSound[0];
					Sound.say("p00150");
					Sound.Sfx("Pencil_button");
			
					Cursor c = GetCurrentCursor();
					c.SetImage(FilePaths.BaseDrawingToolsPencil + "/A1TLPENCSR.png");

					paintTool.SetCurrentPaintMedium(ti);
					m_toolShape = 0;
					SetPaintingToolPaintMedium(0);
			
				}
				break;

				case 1:
				{
					m_console = ConsoleButton.Brush;
					paintTool = GetCurrentPaintingTool();

					if ( paintTool == null )
						return;

					Images.TextureImage ti = new Images.TextureImage(m_paintMediumTextureFileName[1][0][0]);

					soundMedium = m_brushSound[0];
					Sound.say("p00270");
					Sound.Sfx("Paintbrush_button");
					Cursor c = GetCurrentCursor();
					c.SetImage(FilePaths.BaseDrawingToolsPaintbrush + "/A1TLPABCSR.png");

					paintTool.SetCurrentPaintMedium(ti);
					SetPaintingToolPaintMedium(0);

				}
				break;

				case 2:
				{
					m_console = ConsoleButton.SprayPaint;
					paintTool = GetCurrentPaintingTool();

					if ( paintTool == null )
						return;

					Images.TextureImage ti = new Images.TextureImage(m_paintMediumTextureFileName[2][0][0]);

					soundMedium = m_spraySound[0];
					Sound.say("p00420");
					Sound.Sfx("Spray_button");
					Cursor c = GetCurrentCursor();
					c.SetImage(FilePaths.BaseDrawingToolsSprayPaint + "/A1TLSPRCSR.png");

					paintTool.SetCurrentPaintMedium(ti);
					SetPaintingToolPaintMedium(0);
			
				}
				break;

				case 3:
				{
					m_console = ConsoleButton.Stamper;
					paintTool = GetCurrentPaintingTool();

					if ( paintTool == null )
						return;

					Sound.say("p01070");
					Sound.Sfx("Stamper_button");
					// The stamper does not use SetPaintingToolPaintMedium. Like StartStampTray, it
					// resets stamper size to 1 and moves m_visitProj[24] from 100 back to 1, then
					// installs a stamp tool with the default stamp image.
					string paintImage = m_paintMediumTextureFileName[3][0][0];

					if (m_visitProj[24] == 100)
					{
						m_visitProj[24] = 1;
					}

					m_toolSizeStamper = 1;
					SetStampToolPaintMedium(paintImage);
				}
				break;

				case 4:
				{
					m_console = ConsoleButton.PaintBucket;
					paintTool = GetCurrentPaintingTool();

					if ( paintTool == null )
						return;

					paintTool = new Nodes.PaintingTools.BucketPaintingTool(this);

					Images.TextureImage ti = new Images.TextureImage(m_paintMediumTextureFileName[4][0][0]);
					
					Sound.say("p02260");
					Sound.Sfx("PaintBucket_button");
					Cursor c = GetCurrentCursor();
					c.SetImage(FilePaths.BaseDrawingToolsPaintBucket + "/A1TLPBKCSR.png");

					paintTool.SetCurrentPaintMedium(ti);
					SetPaintingToolPaintMedium(0);
				}
				break;

				case 5:
				{
					m_console = ConsoleButton.Eraser;
					paintTool = GetCurrentPaintingTool();

					if ( paintTool == null)
						return;

					paintTool = new Nodes.PaintingTools.EraserTool(this);

					Images.TextureImage ti = new Images.TextureImage(m_paintMediumTextureFileName[5][0][0]);

					soundMedium = m_eraserSound[0];
					Sound.say("p00490");
					Sound.Sfx("Eraser_button");
					Cursor c = GetCurrentCursor();
					c.SetImage(FilePaths.BaseDrawingToolsEraser + "/A1TLERSCSR.png");

					paintTool.SetCurrentPaintMedium(ti);
					SetPaintingToolPaintMedium(0);
				
				}
				break;

				case 6:
				{
					paintTool = GetCurrentPaintingTool();

					if ( paintTool == null )
						return;
				
					m_console = ConsoleButton.FSE;
					Sound.say("p00660");
					Sound.Sfx("FSE_button");

					// Copied before SetNewFullScreenEraser runs, so m_globalSound holds the
					// soundMedium from before the eraser's case assigns a new one.
					m_globalSound = soundMedium; 

					if ( m_AcsActive == AcsID.AcsBase )
					SetNewFullScreenEraser(00);
				
					if ( m_AcsActive == AcsID.AcsRalvovik )
					SetNewFullScreenEraser(10);

					if ( m_AcsActive == AcsID.AcsTalrefen )
					SetNewFullScreenEraser(20);

					if ( m_AcsActive == AcsID.AcsDino )
					SetNewFullScreenEraser(30);

					if ( m_AcsActive == AcsID.AcsPritevio )
					SetNewFullScreenEraser(40);				
				}
				break;

				case 7:
				{
					paintTool = GetCurrentPaintingTool();

					if ( paintTool == null )
						return;

					m_console = ConsoleButton.SE;
					Sound.say("p00740");
					Sound.Sfx("SpEffects_button");
					// Special effects and background apply immediately with index 0 rather than
					// opening their trays.
					ProcessImage(0);
				}
				break;

				case 8:
				{
					paintTool = GetCurrentPaintingTool();

					if ( paintTool == null )
						return;

					m_console = ConsoleButton.Background;
					Sound.say("p01000");
					Sound.Sfx("Selectground_button");
					LoadBackground(0);
				}
				break;

				case 9:
				{
					paintTool = GetCurrentPaintingTool();

					if ( paintTool == null)
						return;

					m_console = ConsoleButton.Type;
					Sound.say("p00820");
					Sound.Sfx("Type_button");
					Cursor c = GetCurrentCursor();
					c.SetImage(FilePaths.BaseDrawingTools + "/A1TLCURSOR.png");
					StartOnscreenKeyboard();
				}
				break;

				case 10:
				{
					// StartUndo makes its own painting-enabled and tool checks, so the earlier
					// shared checks are repeated there.
					StartUndo();
				}
				break;
			}// switch
		} // StartDrawerOff()

		/// <summary>
		/// Setting m_visitProj[4] to 100 forces SetPaintingToolPaintMedium to build a pencil
		/// whatever the old tray reports. It resets the flag to 1 once the pencil exists, and then
		/// a freestyle tool replaces it while keeping the medium. The tray is inserted last.
		/// </summary>
		public void StartPencilTray()
		{
			if ( !IsPaintingEnabled() ) 
				return;

			m_console = ConsoleButton.Pencil;
			m_visitProj[4] = 100;

			Inactivity.cancelResponseForInactivity();

			Nodes.MenuComponents.ColorPicker cp = GetCurrentColorPicker();

			if ( cp != null )
			{
				cp.m_isActive = false;
			} // if

			m_toolShape = 0;
			SetPaintingToolPaintMedium(0);
			SetNewPaintingTool( new Nodes.PaintingTools.FreestylePaintingTool(this) );

			m_childNode.Sort();    
			Sound.say("p00190");
			Sound.Sfx("Pencil_button");

			InsertTray(new DACS.Nodes.MenuComponents.PencilTray(this, 1));

			// This hint plays only while counter 5 is 0. Counters are zeroed only by
			// StartProjectStudioMenu, so it plays once per studio session.
			if ( m_visitProj[5] == 0 )
			{
				Inactivity.setResponseForInactivity
				(
				"p00201",
				null,
				"Point",
				-1,
				20.0f,
				100.0f,
				1
				);

				m_visitProj[5] ++;
			} // if

			// Three inactivity prompts in order, each with its own flash target and screen point,
			// for example the second flashes FLASH_PENCIL_ORANGE at (200, 320).
			Inactivity.setResponseForInactivity
			(
				new string[] {"p00211",	"p00221",	"p00231"},
				new object[] {null,		null,		null},
				new string[] {"Point",	"Point",	"Point"},
				new int[] {HelpRequestAnimator.FLASH_PENCIL_TOOLBAR,        HelpRequestAnimator.FLASH_PENCIL_ORANGE,       HelpRequestAnimator.FLASH_PENCIL_BLACK},
				new float[] {50.0f,		200.0f,		550.0f},
				new float[] {370.0f,	320.0f,		370.0f},
				1
			);
		} // StartPencilTray()

		/// <summary>
		/// Same pattern as the pencil tray, using flag 6 to force a brush and counter 7 for the
		/// one-time hint.
		/// </summary>
		public void StartBrushTray()
		{
			if ( !IsPaintingEnabled() ) 
				return;

			m_console = ConsoleButton.Brush;
			m_visitProj[6] = 100;

			Inactivity.cancelResponseForInactivity();
			
			Nodes.MenuComponents.ColorPicker cp = GetCurrentColorPicker();

			if ( cp != null )
			{
				cp.m_isActive = false;
			} // if

			SetPaintingToolPaintMedium(0);
			SetNewPaintingTool( new Nodes.PaintingTools.BrushPaintingTool(World.theWorld));
			m_childNode.Sort();

			if ( m_visitProj[7] == 0 )
			{
				Inactivity.setResponseForInactivity
				(
				"p00321",
				null,
				"Point",
				-1,
				20.0f,
				100.0f,
				1
				);
			
				m_visitProj[7] ++;
			} // if

			Inactivity.setResponseForInactivity
			(
			new string[]{"p00331",		"p00341"},
			new object[]{null,			null},
			new string[]{"Point",		"Point"},
			new int[]{HelpRequestAnimator.FLASH_PAINTBRUSH_TOOLBAR,				HelpRequestAnimator.FLASH_PAINTBRUSH_PURPLE},
			new float[]{50.0f,		    200.0f},
			new float[]{370.0f,	        320.0f},
			1
			);

			Sound.say("p00310");
			Sound.Sfx("Paintbrush_button");

			InsertTray(new DACS.Nodes.MenuComponents.BrushTray(this, 1));
		} // StartBrushTray()

		/// <summary>
		/// Flag 19 forces the stamper. Stamper size is reset to 1, and m_visitProj[24] is moved
		/// from 100 back to 1 so the keyboard state does not carry over.
		/// </summary>
		public void StartStampTray()
		{			
			if ( !IsPaintingEnabled() ) 
				return;

			m_visitProj[19] = 100;
			m_console = ConsoleButton.Stamper;
			if ( m_visitProj[24] == 100 )
			{
				m_visitProj[24] = 1;
			} // if
			m_toolSizeStamper = 1;

			Inactivity.cancelResponseForInactivity();

			Nodes.MenuComponents.ColorPicker cp = GetCurrentColorPicker();

			if ( cp != null )
			{
				cp.m_isActive = false;
			} // if

			SetPaintingToolPaintMedium(0);
			SetNewPaintingTool( new Nodes.PaintingTools.StampPaintingTool(World.theWorld));

			if ( m_visitProj[20] == 0 )
			{
				Inactivity.setResponseForInactivity
				(
				"p010800",
				null,
				"Drawer",
				-1,
				400.0f,
				70.0f,
				1
				);

				m_visitProj[20] ++;				
			} // if

			Inactivity.setResponseForInactivity
			(
				new string[]{"p01120",	"p01110",	"p01140"},
				new object[]{null,		null,		null},
				new string[]{"Point",	"Point",	"Point"},
				new int[]{HelpRequestAnimator.FLASH_STAMPER_TOOLBAR,         HelpRequestAnimator.FLASH_STAMPER_CATEGORIES,       HelpRequestAnimator.FLASH_STAMPER_ITEMS},
				new float[]{50.0f,		200.0f,     300.0f},
				new float[]{370.0f,		320.0f,		320.0f},
				1
			);

			Sound.say("p01100");
			Sound.Sfx("Stamper_button");

			InsertTray(new DACS.Nodes.MenuComponents.StampTray(this, 1));
		} // StartStamperTray()

		/// <summary>
		/// Flag 8 forces the eraser; it is checked last in SetPaintingToolPaintMedium, so it wins
		/// over any other flag still at 100.
		/// </summary>
		public void StartEraserTray()
		{
			if ( !IsPaintingEnabled() ) 
				return;

			m_console = ConsoleButton.Eraser;
			m_visitProj[8] = 100;

			Inactivity.cancelResponseForInactivity();

			Nodes.MenuComponents.ColorPicker cp = GetCurrentColorPicker();

			if ( cp != null )
			{
				cp.m_isActive = false;
			} // if

			SetPaintingToolPaintMedium(0);
			SetNewPaintingTool( new Nodes.PaintingTools.EraserTool(this));
			m_childNode.Sort();

			if ( m_visitProj[9] == 0 )
			{
				Inactivity.setResponseForInactivity
				(
				"p00500",
				null,
				"Point",
				-1,
				20.0f,
				100.0f,
				1
				);

				m_visitProj[9] ++;
			} // if
			
			Inactivity.setResponseForInactivity
				(
				new string[] {"p00541",		"p00551"},
				new object[] {null,		    null},
				new string[] {"Point",      "Point"},
				new int[] {HelpRequestAnimator.FLASH_ERASER_TOOLBAR,            HelpRequestAnimator.FLASH_ERASER_PURPLE},
				new float[] {50.0f,		    200.0f},
				new float[] {370.0f,	    320.0f},
				1
				);

			Sound.say("p00490");
			Sound.Sfx("Eraser_button");

			InsertTray(new DACS.Nodes.MenuComponents.EraserTray(this, 1));
		} // StartEraserTray()

		/// <summary>
		/// No 100 flag is set here, so the tool type comes from m_console: when the old tray is not
		/// a spray tray, the SprayPaint button forces a spray tool with category 0. A reveal-spray
		/// tool then replaces it, carrying the medium.
		/// </summary>
		public void StartSprayTray()
		{
			if ( !IsPaintingEnabled() ) 
				return;

			m_console = ConsoleButton.SprayPaint;
			Inactivity.cancelResponseForInactivity();

			Nodes.MenuComponents.ColorPicker cp = GetCurrentColorPicker();

			if ( cp != null )
			{
				cp.m_isActive = false;
			} // if
			
			Cursor c = GetCurrentCursor();
			c.SetImage(FilePaths.BaseDrawingToolsSprayPaint + "/A1TLSPRCSR.png");

			SetPaintingToolPaintMedium(0);
			SetNewPaintingTool( new Nodes.PaintingTools.RevealSprayPaintingTool(this));
			m_childNode.Sort();

			Sound.say("p00420");
			Sound.Sfx("Spray_button");

			InsertTray(new DACS.Nodes.MenuComponents.SprayTray(this, 1));

			if ( m_visitProj[11] == 0 )
			{
				Inactivity.setResponseForInactivity
				(
				"p00431",
				null,
				"Point",
				-1,
				20.0f,
				100.0f,
				1
				);

				m_visitProj[11] ++;
			} // if

			Inactivity.setResponseForInactivity
			(
				new string[] {"p00441",		"p00451"},
				new object[] {null,		    null},
				new string[] {"Point",      "Point"},
				new int[]{HelpRequestAnimator.FLASH_SPRAYPAINT_TOOLBAR,             HelpRequestAnimator.FLASH_SPRAYPAINT_GREEN},
				new float[]{50.0f,		    200.0f},
				new float[]{370.0f,	        320.0f},
				1
			);
		} // StartSprayTray()

		/// <summary>
		/// Undo is followed by RenderArtLayers(15) so the reverted art appears. Counter 26 only
		/// moves from 0 to 1.
		/// </summary>
		public void StartUndo()
		{
			if ( !IsPaintingEnabled() ) 
				return;

			Nodes.PaintingTools.PaintingTool paintTool = GetCurrentPaintingTool();

			if ( paintTool == null )
				return;

			Inactivity.cancelResponseForInactivity();
			Sound.say("p00581");
			Sound.Sfx("Undo_button");
			Undo();
			RenderArtLayers(15);

			if ( m_visitProj[26] == 0 )
			{
				m_visitProj[26] ++;
			} // if
		} // StartUndo()

		/// <summary>
		/// The voice prompt plays on the first visit only. m_globalSound takes the current
		/// soundMedium before the tray opens; the eraser itself starts later from the tray or the
		/// drawer.
		/// </summary>
		public void StartFullscreenEraseTray()
		{
			if ( !IsPaintingEnabled() ) 
				return;

			Nodes.PaintingTools.PaintingTool paintTool = GetCurrentPaintingTool();

			if ( paintTool == null )
				return;

			Inactivity.cancelResponseForInactivity();
			
			Nodes.MenuComponents.ColorPicker cp = GetCurrentColorPicker();

			if ( cp != null )
			{
				cp.m_isActive = false;
			} // if

			if ( m_visitProj[15] == 0 )
			{
				Sound.say("p00700");
				m_visitProj[15] ++;
			} // if

			Inactivity.setResponseForInactivity
				(
				new string[] {"p00710"},
				new object[] {null},
				new string[] {"Point"},
				new int[]{HelpRequestAnimator.FLASH_SPECIALEFFECTS_TOOLBAR},
				new float[]{200.0f},
				new float[]{320.0f},
				1
				);

			m_globalSound = soundMedium; 
			Sound.say("p00690"); 
			Sound.Sfx("FSE_button");
			InsertTray(new DACS.Nodes.MenuComponents.FullscreenEraseTray(this, 1));
		} // StartFullscreenEraseTray()

		/// <summary>
		/// Opens the effects tray without changing the painting tool. Counter 13 limits the
		/// introductory prompt to the first visit.
		/// </summary>
		public void StartSpecialEffectsTray()
		{ 
			if ( !IsPaintingEnabled() ) 
				return;

			Inactivity.cancelResponseForInactivity();
			Nodes.MenuComponents.ColorPicker cp = GetCurrentColorPicker();

			if ( cp != null )
			{
				cp.m_isActive = false;
			} // if

			if ( m_visitProj[13] == 0 )
			{
				Sound.say("p00780");

				m_visitProj[13] ++;
			} // if

			Inactivity.setResponseForInactivity
				(
				new string[] {"p00790"},
				new object[] {null},
				new string[] {"Point"},
				new int[]{HelpRequestAnimator.FLASH_SPE_TOOLBAR},
				new float[]{200.0f},
				new float[]{320.0f},
				1
				);

			Sound.say("p00770");
			Sound.Sfx("SpEffects_button");
			InsertTray(new DACS.Nodes.MenuComponents.SpecialEffectsTray(this, 1));
		} // StartSpecialEffectsTray()

		/// <summary>
		/// Whatever counter 24 held, it ends at 100. The next SetPaintingToolPaintMedium or
		/// StartStampTray sets it back to 1.
		/// </summary>
		public void StartOnscreenKeyboard()
		{
			if ( !IsPaintingEnabled() ) 
				return;

			Inactivity.cancelResponseForInactivity();

			Nodes.MenuComponents.ColorPicker cp = GetCurrentColorPicker();

			if ( cp != null )
			{
				cp.m_isActive = false;
			} // if

			if ( m_visitProj[24] == 0 )
			{
				m_visitProj[24] ++;
			} // if

			m_visitProj[24] = 100;
			Cursor c = GetCurrentCursor();
			c.SetImage(FilePaths.BaseDrawingTools + "/A1TLCURSOR.png");
			Sound.say("p00820");
			Sound.Sfx("Type_button");
			InsertTray(new DACS.Nodes.MenuComponents.OnscreenKeyboard(this, 1));
		} // StartOnscreenKeyboard()

		/// <summary>
		/// Only swaps the tray and sets prompts; the current painting tool and cursor stay as they
		/// are.
		/// </summary>
		public void StartBackgroundTray()
		{
			if ( !IsPaintingEnabled() ) 
				return;

			Inactivity.cancelResponseForInactivity();
			Nodes.MenuComponents.ColorPicker cp = GetCurrentColorPicker();

			if ( cp != null )
			{
				cp.m_isActive = false;
			} // if

			Inactivity.setResponseForInactivity
			(
				new string[]{"p01050",		"p01030"},
				new object[]{null,		    null},
				new string[]{"Point",		"Point"},
				new int[]{HelpRequestAnimator.FLASH_BACKGROUND_TOOLBAR,				HelpRequestAnimator.FLASH_BACKGROUND_CATEGORIES},
				new float[]{50.0f,		    200.0f},
				new float[]{370.0f,	        320.0f},
				1
			);

			Sound.say("p01000");
			Sound.Sfx("Selectground_button");
			InsertTray(new DACS.Nodes.MenuComponents.BackgroundTray(this, 1));
		} // StartBackgroundTray()

		public void StartPaintBucketTray()
		{
			if ( !IsPaintingEnabled() ) 
				return;

			m_console = ConsoleButton.PaintBucket;
			Inactivity.cancelResponseForInactivity();
			
			Nodes.MenuComponents.ColorPicker cp = GetCurrentColorPicker();

			if ( cp != null )
			{
				cp.m_isActive = false;
			} // if

			// Flag 16 forces the bucket tool in SetPaintingToolPaintMedium, which sets 16 and 34
			// back to 1 after building it.
			m_visitProj[16] = 100;
			SetPaintingToolPaintMedium(0);
			SetNewPaintingTool( new Nodes.PaintingTools.BucketPaintingTool(this));
			m_childNode.Sort();

			Cursor c = GetCurrentCursor();
			c.SetImage(FilePaths.BaseDrawingToolsPaintBucket + "/A1TLPBKCSR.png");

			if ( m_visitProj[17] == 0 )
			{
				m_visitProj[17] ++;
			} // if

			Inactivity.setResponseForInactivity
				(
				new string[] {"p02310"},
				new object[] {null},
				new string[] {"Point"},
				new int[] {HelpRequestAnimator.FLASH_PAINTBUCKET_TOOLBAR},
				new float[] {50.0f},
				new float[] {370.0f},
				1
				);

			Sound.Sfx("PaintBucket_button");
			Sound.say("p02300");

			InsertTray(new DACS.Nodes.MenuComponents.PaintBucketTray(this, 1));
		} // StartPaintBucketTray()

		public void SetStampToolPaintMedium(string filePath)
		{
			SetStampToolPaintMedium( new Images.TextureImage(filePath) );
		} // SetStampToolPaintMedium()

		/// <summary>
		/// Replaces any current tool with a new stamp tool carrying the image. The tool is added
		/// before Sort so it takes its usual place, and the cursor is switched to the stamper
		/// image.
		/// </summary>
		public void SetStampToolPaintMedium(Images.TextureImage image)
		{
			Nodes.PaintingTools.PaintingTool currentTool = GetCurrentPaintingTool();
			Cursor c = GetCurrentCursor();

			if ( currentTool != null )
			{
				m_childNode.Remove(currentTool);
				currentTool.Dispose();
			} // if

			currentTool = new Nodes.PaintingTools.StampPaintingTool(this);
			currentTool.SetCurrentPaintMedium(image);
			m_childNode.Add(currentTool);
			m_childNode.Sort();

			c.SetImage(FilePaths.BaseDrawingToolsStamper + "/A1TLSTACSR.png");
			m_curentCursor = m_STAMP_INDEX;
		} // SetStampToolPaintMedium()

		/// <summary>
		/// Rebuilds the painting tool for paintIndex. It does nothing when no tool is present, and
		/// it reads the current tray, which callers must have in the list. The medium comes from
		/// m_paintMediumTextureFileName[tool][category][paintIndex].
		/// </summary>
		public void SetPaintingToolPaintMedium(int paintIndex)
		{
			Nodes.PaintingTools.PaintingTool paintTool = GetCurrentPaintingTool();

			if ( paintTool == null )
				return;

			Nodes.MenuComponents.Tray tray = GetCurrentTray();
			int toolTypeindex = tray.GetAssociatedToolTypeIndex();
			int categoryIndex = tray.GetAssociatedToolCategoryIndex();

			// Runs on every call; setting [24] to 1 here clears the 100 that StartOnscreenKeyboard
			// leaves.
			m_visitProj[2] = 100;
			m_visitProj[24] = 1;
			m_visitProj[28] = 1;

			// When the console button disagrees with the tray's tool type, the button wins,
			// category drops to 0 (Pictures for the stamper), and m_console becomes Nothing so the
			// override is applied only once. For example, m_console Brush with a tray reporting 0
			// yields BrushTool, category 0.
			if ( m_console == ConsoleButton.Pencil && toolTypeindex != 0 )
			{
				toolTypeindex = (int)PaintingToolID.PencilTool;
				categoryIndex = 0;
				m_console = ConsoleButton.Nothing;
			} // if

			if ( m_console == ConsoleButton.Brush && toolTypeindex != 1 )
			{
				toolTypeindex = (int)PaintingToolID.BrushTool;
				categoryIndex = 0;
				m_console = ConsoleButton.Nothing;
			} // if

			if ( m_console == ConsoleButton.SprayPaint && toolTypeindex != 2 )
			{
				toolTypeindex = (int)PaintingToolID.SprayTool;
				categoryIndex = 0;
				m_console = ConsoleButton.Nothing;
			} // if

			if ( m_console == ConsoleButton.Stamper && toolTypeindex != 3 )
			{
				toolTypeindex = (int)PaintingToolID.StamperTool;
				categoryIndex = (int)StamperCategory.Pictures;
				m_console = ConsoleButton.Nothing;
			} // if

			if ( m_console == ConsoleButton.PaintBucket && toolTypeindex != 4 )
			{
				toolTypeindex = (int)PaintingToolID.PaintBucketTool;
				categoryIndex = 0;
				m_console = ConsoleButton.Nothing;
			} // if

			if ( m_console == ConsoleButton.Eraser && toolTypeindex != 5 )
			{
				toolTypeindex = (int)PaintingToolID.EraserTool;
				categoryIndex = 0;
				m_console = ConsoleButton.Nothing;
			} // if

			// These are independent ifs, so the last flag still at 100 wins. For example, with [6]
			// and [8] both at 100 the result is the eraser. Each case below resets its own flag to
			// 1.
			if ( m_visitProj[4] == 100 )
			{
				toolTypeindex = (int)PaintingToolID.PencilTool;
			} // if

			if ( m_visitProj[6] == 100 )
			{
				toolTypeindex = (int)PaintingToolID.BrushTool;
			} // if

			if ( m_visitProj[10] == 100 )
			{
				toolTypeindex = (int)PaintingToolID.SprayTool;
			} // if

			if ( m_visitProj[19] == 100 )
			{
				toolTypeindex = (int)PaintingToolID.StamperTool;
			} // if

			if ( m_visitProj[34] == 100 || m_visitProj[16] == 100 )
			{
				toolTypeindex = (int)PaintingToolID.PaintBucketTool;
			} // if

			if ( m_visitProj[8] == 100 )
			{
				toolTypeindex = (int)PaintingToolID.EraserTool;
			} // if

			Images.TextureImage image = null;

			Cursor c = GetCurrentCursor();

			// paintTool cannot be null here because of the early return. It is removed and
			// disposed before the replacement is built.
			if ( paintTool != null )
			{
				m_childNode.Remove(paintTool);
				paintTool.Dispose();
			} // if

			switch ( toolTypeindex )
			{
				case (int)PaintingToolID.PencilTool:
				{
					SwitchWatcher.m_persistSwitch = (int)PersistSwitchLst.ppPencil;

					// m_toolShape, set by SetNewPencilTool, decides which pencil subclass is
					// built.
					if ( m_toolShape == (int)PencilTypeDefinition.Freestyle )
						paintTool = new Nodes.PaintingTools.FreestylePaintingTool(this);

					if ( m_toolShape == (int)PencilTypeDefinition.Line )
						paintTool = new Nodes.PaintingTools.LinePaintingTool(this);

					if ( m_toolShape == (int)PencilTypeDefinition.Circle )
						paintTool = new Nodes.PaintingTools.CirclePaintingTool(this);

					if ( m_toolShape == (int)PencilTypeDefinition.Triangle )
						paintTool = new Nodes.PaintingTools.TrianglePaintingTool(this);

					if ( m_toolShape == (int)PencilTypeDefinition.Rectangle )
						paintTool = new Nodes.PaintingTools.RectanglePaintingTool(this);

					image =  new Images.TextureImage(m_paintMediumTextureFileName[toolTypeindex][categoryIndex][paintIndex]);

					soundMedium = m_pencilSound[paintIndex];
					c.SetImage(FilePaths.BaseDrawingToolsPencil + "/A1TLPENCSR.png");
					m_curentCursor = m_PENCIL_INDEX;
					paintTool.SetCurrentPaintMedium(image);
					m_visitProj[4] = 1;
					m_paintIndex = paintIndex;
					m_childNode.Add(paintTool);
				}
					break;

				case (int)PaintingToolID.BrushTool:
				{
					SwitchWatcher.m_persistSwitch = (int) PersistSwitchLst.ppBrush;

					paintTool = new Nodes.PaintingTools.BrushPaintingTool(this);
					image =  new Images.TextureImage(m_paintMediumTextureFileName[toolTypeindex][categoryIndex][paintIndex]);
					soundMedium = m_brushSound[paintIndex];
					c.SetImage(FilePaths.BaseDrawingToolsPaintbrush + "/A1TLPABCSR.png");
					m_curentCursor = m_BRUSH_INDEX;
					paintTool.SetCurrentPaintMedium(image);
					m_visitProj[6] = 1;
					m_childNode.Add(paintTool);
				}
					break;

				case (int)PaintingToolID.SprayTool:
				{
					SwitchWatcher.m_persistSwitch = (int) PersistSwitchLst.ppSpray;

					Nodes.PaintingTools.SprayPaintingTool.SetSize(m_sizeSprayIndex);
					Nodes.PaintingTools.SprayPaintingTool.SetSize(m_sizeSprayIndex);

					image =  new Images.TextureImage(m_paintMediumTextureFileName[toolTypeindex][categoryIndex][paintIndex]);
					soundMedium = null;

					// Spray media 0..7 use the reveal tool and the first spray sound, while higher
					// indices use the scatter tool and the second. For example, paintIndex 8 gives
					// the scatter tool.
					if ( paintIndex <= 7 ) 
					{
						paintTool = new Nodes.PaintingTools.RevealSprayPaintingTool(this);
						soundMedium = m_spraySound[0];
					} // if
					else
					{
						paintTool = new Nodes.PaintingTools.ScatterSprayPaintingTool(this);
						soundMedium = m_spraySound[1];
					} // else ...
					
					paintTool.SetCurrentPaintMedium(image);
					m_visitProj[10] = 1;
					m_childNode.Add(paintTool);

					c.SetImage(FilePaths.BaseDrawingToolsSprayPaint + "/A1TLSPRCSR.png");
					m_curentCursor = m_SPRAYPAINT_INDEX;
					m_paintIndex = paintIndex;
				}
					break;

				case (int)PaintingToolID.EraserTool:
				{
					SwitchWatcher.m_persistSwitch = (int) PersistSwitchLst.ppEraser;

					paintTool = new Nodes.PaintingTools.EraserTool(this);
					image =  new Images.TextureImage(m_paintMediumTextureFileName[toolTypeindex][categoryIndex][paintIndex]);
					soundMedium = m_eraserSound[paintIndex];
 
					paintTool.SetCurrentPaintMedium(image);
					m_visitProj[8] = 1;
					m_childNode.Add(paintTool);

					c.SetImage(FilePaths.BaseDrawingToolsEraser + "/A1TLERSCSR.png");
					m_curentCursor = m_ERASER_INDEX;
				}
					break;

				case (int)PaintingToolID.StamperTool:
				{
					SwitchWatcher.m_persistSwitch = (int) PersistSwitchLst.ppStamp;

					paintTool = new Nodes.PaintingTools.StampPaintingTool(this);

					// An empty stamp category falls back to the first Pictures stamp, so the
					// indexing below has an entry to read.
					if ( m_paintMediumTextureFileName[toolTypeindex][categoryIndex].Length == 0 ) 
					{
						toolTypeindex = (int)PaintingToolID.StamperTool;
						categoryIndex = (int)StamperCategory.Pictures;
						paintIndex = 0;
					} // if

					image =  new Images.TextureImage(m_HALF_CANVAS_WIDTH, m_HALF_CANVAS_WIDTH, m_paintMediumTextureFileName[toolTypeindex][categoryIndex][paintIndex]);
					// The sound-stamp category differs by character. For AcsBase it is 12 when
					// either version check holds and 11 otherwise. Only stamps in that category
					// set soundMedium from m_stamp10Sound; all others clear it.
					bool usaVersion = ( DACSEnvironment.DACSRegistry.IsTargetVersion() || 
						DACSEnvironment.DACSRegistry.IsJalvaviaVersion() );

					if ( (m_AcsActive == AcsID.AcsBase && usaVersion && categoryIndex == 12)
							|| (m_AcsActive == AcsID.AcsBase && !usaVersion && categoryIndex == 11)
							|| (m_AcsActive == AcsID.AcsRalvovik && (categoryIndex == (int)RalvovikStampCategory.SoundEffects))
						    || (m_AcsActive == AcsID.AcsTalrefen && (categoryIndex == (int)TalrefenStampCategory.SoundEffects))
						    || (m_AcsActive == AcsID.AcsDino && (categoryIndex == (int)DinoStampCategory.Sound_Effects))
						    || (m_AcsActive == AcsID.AcsPritevio && (categoryIndex == (int)PritevioStampCategory.PritevioSounds)) )
					{
						soundMedium = m_stamp10Sound[paintIndex];
					} // if
					else
					{
						soundMedium = null;
					} // else

					paintTool.SetCurrentPaintMedium(image);
					m_visitProj[19] = 1;
					m_childNode.Add(paintTool);
					c.SetImage(FilePaths.BaseDrawingToolsStamper + "/A1TLSTACSR.png");
					m_curentCursor = m_STAMP_INDEX;
				}
					break;
				
				case (int)PaintingToolID.PaintBucketTool:
				{
					SwitchWatcher.m_persistSwitch = (int)PersistSwitchLst.ppPaintBucket;

					paintTool = new Nodes.PaintingTools.BucketPaintingTool(this);
					image =  new Images.TextureImage(m_paintMediumTextureFileName[toolTypeindex][categoryIndex][paintIndex]);
					soundMedium = "PaintBucket_draw"; 

					paintTool.SetCurrentPaintMedium(image);
					m_childNode.Add(paintTool);
					c.SetImage(FilePaths.BaseDrawingToolsPaintBucket + "/A1TLPBKCSR.png");
					m_curentCursor = m_PAINTBUCKET_INDEX;
					m_visitProj[34] = 1;
					m_visitProj[16] = 1;
					m_paintIndex = paintIndex;
				}
					break;
			} // switch

			// Every branch adds its new tool unsorted, so a single Sort here puts it into place.
			m_childNode.Sort();
		} // SetPaintingToolPaintMedium()

		/// <summary>
		/// One-argument form passes a null colour sound to the full overload.
		/// </summary>
		public void SetPaintingToolPaintColor(uint paintMediumColor)
        { SetPaintingToolPaintColor( paintMediumColor, null ); }

        /// <summary>
        /// Deactivates the picker, applies the colour to the current tool and plays audio. The
        /// first colour pick plays a fixed effect and a prompt and bumps counter 27; later picks
        /// play colourSound instead.
        /// </summary>
        public void SetPaintingToolPaintColor(uint paintMediumColor, string colourSound)
		{
			if ( !IsPaintingEnabled() ) 
				return;

			Nodes.MenuComponents.ColorPicker cp = GetCurrentColorPicker();

			if ( cp != null && cp.m_isActive)
			{
				cp.m_isActive = false;
			} // if

			Inactivity.cancelResponseForInactivity();
			
			if (m_visitProj[27] == 0)
			{
			  Sound.Sfx("Color");
			  Sound.say("p02350");    
			
			  m_visitProj[27] ++;
			}
            else
            {
                Sound.Sfx(colourSound);
            }

			Nodes.PaintingTools.PaintingTool paintTool = GetCurrentPaintingTool();

			if (paintTool != null)
			{
				paintTool.SetCurrentPaintMediumColor(paintMediumColor);
			} // if
		} // SetPaintingToolPaintColor()  

		/// <summary>
		/// Carries the old tool's paint medium over to the new tool, or null when there was no old
		/// tool, then swaps the tools in the list.
		/// </summary>
		private void SetNewPaintingTool(Nodes.PaintingTools.PaintingTool nextTool)
		{
			Nodes.PaintingTools.PaintingTool oldTool = GetCurrentPaintingTool();
			Images.TextureImage paintMedium = ( oldTool != null ) ? oldTool.GetCurrentPaintMedium() : null;

			if ( oldTool != null )
			{
				m_childNode.Remove(oldTool);
				oldTool.Dispose();
			} // if

			nextTool.SetCurrentPaintMedium(paintMedium);
			m_childNode.Add(nextTool);
			m_childNode.Sort();
		} // SetNewPaintingTool()

		/// <summary>
		/// The only place that sets m_isActive to true; the tray starters and the colour setter
		/// switch it back off.
		/// </summary>
		public void OpenColorPicker()
		{
			if ( !IsPaintingEnabled() ) 
				return;

			Nodes.PaintingTools.PaintingTool paintTool = GetCurrentPaintingTool();

			if (paintTool == null)
				return;

			Inactivity.cancelResponseForInactivity();
			Nodes.MenuComponents.ColorPicker cp = GetCurrentColorPicker();

			if (cp != null)
			{
				cp.m_isActive = true;
			} // if

			Sound.Sfx("spectrum");
			Sound.say("p02450");
		} // OpenColorPicker()

		/// <summary>
		/// Captures the current medium before the rebuild, because SetPaintingToolPaintMedium
		/// disposes the old tool and loads a default medium for m_paintIndex. The captured medium
		/// is then reapplied so the chosen colour survives the shape change.
		/// </summary>
		public void SetNewPencilTool(int toolId)
		{
			m_toolShape = toolId;

			Nodes.PaintingTools.PaintingTool currentTool = GetCurrentPaintingTool();
			Images.TextureImage paintMedium = currentTool.GetCurrentPaintMedium();

			SetPaintingToolPaintMedium(m_paintIndex);

			currentTool = GetCurrentPaintingTool();
			currentTool.SetCurrentPaintMedium(paintMedium);
		} // SetNewPencilTool()

		/// <summary>
		/// Builds the right project subtype from the identifier, loads its saved state and then
		/// shows it.
		/// </summary>
		public void StartProjectFromExisting(string projIdentifier)
		{
			Nodes.Projects.Project project = Nodes.Projects.Project.CreateFromId(projIdentifier);

			project.Load(projIdentifier);
			StartProject(project);
		} // StartProjectFromExisting()

		/// <summary>
		/// Clears the screen and installs the project with a freestyle pencil, pencil tray, colour
		/// picker and pencil cursor. SetupToolsForProject runs after these because
		/// SetPaintingToolPaintMedium needs both a tool and a tray in the list. An ended project is
		/// restarted with Begin.
		/// </summary>
		public void StartProject(Nodes.Projects.Project project)
		{
			m_rememberedProject = project;
			Sound.music.stop();
			Inactivity.cancelResponseForInactivity();

			Clear();
			m_childNode.Add(project);
			m_childNode.Add(new Nodes.PaintingTools.FreestylePaintingTool(this));
			m_childNode.Add(new Nodes.MenuComponents.PencilTray(this, 1));
			m_childNode.Add(new Nodes.MenuComponents.ColorPicker(this));
			m_childNode.Add(new Cursor(this, m_cursorTextureFileName[m_PENCIL_INDEX]));
			m_childNode.Sort();

			SetupToolsForProject();

			if ( project.IsEnded() )
			{
				project.Begin();
			} // if
		} // StartProject()

		/// <summary>
		/// Rebuilds the default tool with medium 0 and broadcasts OnTrayOpen only when the console
		/// drawer is enabled and painting is allowed.
		/// </summary>
		private void SetupToolsForProject()
		{
			SetPaintingToolPaintMedium(0);

			if ( DACS_IO.Console.theConsole.isDrawerEnabled() && IsPaintingEnabled() )
			{
				OnTrayOpen();
			} // if
		} // SetupToolsForProject()
	
	/// <summary>
	/// Index order matches StartHelpBuddy: 0 base, 1 Ralvovik, 2 Talrefen, 3 Dino, 4 Pritevio. Each
	/// row has 22 folder names, and buddyActionIndex selects one of them.
	/// </summary>
	public string[][] m_buddyInitialization = new string[][]{
																					  // Each sub array length should be the
																					  // same for consistency across the
																					  // 5 characters.
																					  // These Arrays are switched into m_buddyLookupTable
																					  // according to the active character.
																						  // Base
																						  new string[] {"A1BA01/", "A1BA02/", "A1BA03/", "A1BA04/", "A1BA05/",
																							  "A1BA06/", "A1BA07/", "A1BA08/", "A1BA11/", "A1BA12/",
																							  "A1BA13/", "A1BA14/", "A1BA15/", "A1BA16/", "A1BA17/",
																							  "A1BA18/", "A1BA19/", "A1BA20/", "A1BA21/", "A1BA22/",
																							  "A1BA23/", "A1BA24/"},

																						  // Ralvovik
																						  new string[] {"A2BA01/", "A2BA02/", "A2BA03/", "A2BA04/", "A2BA05/",
																							  "A2BA06/", "A2BA07/", "A2BA08/", "A2BA11/", "A2BA12/",
																							  "A2BA13/", "A2BA14/", "A2BA15/", "A2BA16/", "A2BA17/",
																							  "A2BA18/", "A2BA19/", "A2BA20/", "A2BA21/", "A2BA22/",
																							  "A2BA23/", "A2BA24/"},

																						  // Talrefen
																						  new string[] {"A5BA01/", "A5BA02/", "A5BA03/", "A5BA04/", "A5BA05/",
																							  "A5BA06/", "A5BA07/", "A5BA08/", "A5BA11/", "A5BA12/", 
																							  "A5BA13/", "A5BA14/", "A5BA15/", "A5BA16/", "A5BA17/",
																							  "A5BA18/", "A5BA19/", "A5BA20/", "A5BA21/", "A5BA22/",
																							  "A5BA23/", "A5BA24/"},

																						  // Dino
																						  new string[] {"A3BA01/", "A3BA02/", "A3BA03/", "A3BA04/", "A3BA05/",
																							  "A3BA06/", "A3BA07/", "A3BA08/", "A3BA11/", "A3BA12/",
																							  "A3BA13/", "A3BA14/", "A3BA15/", "A3BA16/", "A3BA17/",
																							  "A3BA18/", "A3BA19/", "A3BA20/", "A3BA21/", "A3BA22/",
																							  "A3BA23/", "A3BA24/"},

																						  // Pritevio
																						  new string[] {"A4BA01/", "A4BA02/", "A4BA03/", "A4BA04/", "A4BA05/",
																							  "A4BA06/", "A4BA07/", "A4BA08/", "A4BA11/", "A4BA12/",
																							  "A4BA13/", "A4BA14/", "A4BA15/", "A4BA16/", "A4BA17/",
																							  "A4BA18/", "A4BA19/", "A4BA20/", "A4BA21/", "A4BA22/",
																							  "A4BA23/", "A4BA24/"}
																				  };

	/// <summary>
	/// Static, so it is shared across instances; StartHelpBuddy overwrites it on every call before
	/// reading it.
	/// </summary>
	static string[] m_buddyLookupTable;

		/// <summary>
		/// Empty means no utility menu is recorded. Otherwise it holds a name from
		/// StartChildUtilityMenu or WhichUtilityMenu, which RestoreAUtilityMenu decodes.
		/// </summary>
		private string m_utilityMenu = "";

		/// <summary>
		/// Console communications start only when the console exists, is connected and is idle. The
		/// LED sequence runs in every case.
		/// </summary>
		private void StartConsole()
		{
			if ( DACS_IO.Console.theConsole != null && DACS_IO.Console.theConsole.DACSConsoleConnected
				&& DACS_IO.Console.theConsole.isConsoleCommunicationIdle() )
			{
				DACS_IO.Console.theConsole.startConsoleCommunications();
			}
		    DACSForm.theForm.doLEDSequence();
		} // StartConsole()

		/// <summary>
		/// Shifts the stylus point by the cursor's hot-point offset so children receive the point
		/// the cursor image marks. For example, stylus (100, 100) with offset (8, 20) becomes (92,
		/// 80). The point is then passed to each child in list order.
		/// </summary>
		public override void OnStylusUp(float stylusX, float stylusY)
		{
			Cursor c = GetCurrentCursor();

			if ( c != null )
			{
				stylusX -= c.GetHotPointXOffset();
				stylusY -= c.GetHotPointYOffset();
			} // if

			for( int childIndex = 0; childIndex < m_childNode.Count; childIndex++ )
			{
				((Node)m_childNode[childIndex]).OnStylusUp(stylusX, stylusY);
			} // for
		} // OnStylusUp()

		/// <summary>
		/// Same hot-point adjustment and broadcast as OnStylusUp.
		/// </summary>
		public override void OnStylusDown(float stylusX, float stylusY)
		{
			Cursor c = GetCurrentCursor();

			if ( c != null )
			{
				stylusX -= c.GetHotPointXOffset();
				stylusY -= c.GetHotPointYOffset();
			} // if

			for( int childIndex = 0; childIndex < m_childNode.Count; childIndex++ )
			{
				((Node)m_childNode[childIndex]).OnStylusDown(stylusX, stylusY);
			} // for
		} // OnStylusDown()

		/// <summary>
		/// Same adjustment for movement, so tools that track drags see the same coordinates as on
		/// press and release.
		/// </summary>
		public override void OnStylusMove(float stylusX, float stylusY)
		{
			Cursor c = GetCurrentCursor();

			if ( c != null )
			{
				stylusX -= c.GetHotPointXOffset();
				stylusY -= c.GetHotPointYOffset();
			} // if

			for( int childIndex = 0; childIndex < m_childNode.Count; childIndex++ )
			{
				((Node)m_childNode[childIndex]).OnStylusMove(stylusX, stylusY);
			} // for
		} // OnStylusMove()

		/// <summary>
		/// Keeps a single tray: the old one is removed and disposed, the new one is sorted into
		/// place, and OnTrayOpen is then broadcast, which itself does nothing unless painting is
		/// enabled.
		/// </summary>
		public void InsertTray(Nodes.MenuComponents.Tray newTray)
		{
			Nodes.MenuComponents.Tray oldTray = GetCurrentTray();

			if ( oldTray != null )
			{
				m_childNode.Remove(oldTray);
				oldTray.Dispose();
			} // if

			m_childNode.Add(newTray);
			m_childNode.Sort();
			OnTrayOpen();
		} // InsertTray()

		/// <summary>
		/// Gated on IsPaintingEnabled, while OnTrayClose below is not, so closing always reaches
		/// every child.
		/// </summary>
		public override void OnTrayOpen()
		{
			if ( !IsPaintingEnabled() ) 
				return;

			for( int childIndex = 0; childIndex < m_childNode.Count; childIndex++ )
			{
				((Node)m_childNode[childIndex]).OnTrayOpen();
			} // for
		} // OnTrayOpen()

		public override void OnTrayClose()
		{
			for( int childIndex = 0; childIndex < m_childNode.Count; childIndex++ )
			{
				((Node)m_childNode[childIndex]).OnTrayClose();
			} // for
		} // OnTrayClose()

		/// <summary>
		/// If the Direct3D device was lost, recovery is attempted first, and the frame is skipped
		/// while it is still lost. Otherwise the target is cleared to white, children are drawn in
		/// list order as set by Sort, and the frame is presented. A DeviceLostException marks the
		/// device lost so the next frame retries recovery.
		/// </summary>
		public override void Render()
		{
			if ( VideoCardAware.m_videoCardLost  )
			{
				VideoCardAware.AttemptVideoCardRecovery();
			} // if

			if ( VideoCardAware.m_videoCardLost ) return;
				
			VideoCardAware.m_videoCard.Clear
				( 
					Microsoft.DirectX.Direct3D.ClearFlags.Target,
					System.Drawing.Color.White,
					1.0f, 0
				);

			for ( int childIndex = 0; childIndex < m_childNode.Count; childIndex++)
			{
				((Node)m_childNode[childIndex]).Render();
			} // for

			try
			{
				VideoCardAware.m_videoCard.Present();
			} // try
			catch (Microsoft.DirectX.Direct3D.DeviceLostException)
			{
				VideoCardAware.m_videoCardLost = true;
			} // catch
		} // Render()
	} // World
} // DACS.Nodes
