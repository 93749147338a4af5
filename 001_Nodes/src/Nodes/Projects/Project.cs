using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Collections;
using DACS.Nodes.PaintingTools;
using DACS.Nodes.Projects.ProjectSteps;
using DACS_IO;

namespace DACS.Nodes.Projects
{
	/**
	 * Project:: Abstract container class used to represent the different selectable project. 
	 */
	public abstract class Project : Container
	{
		protected int m_numberSteps;
		protected string m_projectId;
		protected IList m_projectStep; //steps in the project
		protected int m_projStepIndex; //current step in the project
		protected MenuComponents.Buttons.OffsetButton m_prevButton;
		protected MenuComponents.Buttons.OffsetButton m_nextButton;

		protected Images.TextureImage[] m_stepIndicators;

		/// <summary>
		/// The id must hold the type name between its first and second dots, as GetProjectPath
		/// builds it. For example "PRJ.RalvovikProjectsBibbleMask.x" yields
		/// "RalvovikProjectsBibbleMask". With no second dot, Substring throws. The type must be in
		/// DACS.Nodes.Projects in this assembly, or GetType returns null. Its constructor must take
		/// the single parent node argument.
		/// </summary>
		public static Project CreateFromId(string projIdentifier)
		{
			string projectName=projIdentifier.Substring(projIdentifier.IndexOf(".")+1);
			projectName=projectName.Substring(0, projectName.IndexOf("."));

			Type type=Type.GetType("DACS.Nodes.Projects."+projectName);

			return (Project) type.Assembly.CreateInstance(type.FullName, true, System.Reflection.BindingFlags.CreateInstance, null, new Object[]{World.theWorld}, null, null);
		}

		public string Id
		{
			get{ return m_projectId; }
		}

		public Project(Node parentNode) : base(parentNode)
		{
			// -1 means no step has started: IsEnded is true and GetCurrentProjectStep returns
			// null.
			m_projStepIndex=-1;
			m_projectStep=new ArrayList();
			m_renderPriority=m_PROJECT_PRIORITY;

			// AddStep fills two slots per step number, so m_maxSteps must be at least twice the
			// highest StepNumber.
			m_stepIndicators=new Images.TextureImage[Node.m_maxSteps];

			CreateStepButtons();
		}

		private void CreateStepButtons()
		{
			string path = FilePaths.BaseCraftsIntro + "/";

			string prevButtonGraphic = path + "A1CRSET003.png";
			string nextButtonGraphic = path + "A1CRSET002.png";

			m_prevButton = new MenuComponents.Buttons.OffsetButton(this, 10, 300, 0, 3, prevButtonGraphic);
			m_nextButton = new MenuComponents.Buttons.OffsetButton(this, 900, 300, 0, 3, nextButtonGraphic);
			
			m_prevButton.Click += new MenuComponents.Buttons.ButtonClickEventHandler(MoveToPrevStep);
			m_nextButton.Click += new MenuComponents.Buttons.ButtonClickEventHandler(MoveToNextStep);

			m_prevButton.Rollover += new MenuComponents.Buttons.ButtonRolloverEventHandler(StepButtonRollover);
			m_prevButton.Rollout += new MenuComponents.Buttons.ButtonRolloutEventHandler(StepButtonRollout);
			m_nextButton.Rollover += new MenuComponents.Buttons.ButtonRolloverEventHandler(StepButtonRollover);
			m_nextButton.Rollout += new MenuComponents.Buttons.ButtonRolloutEventHandler(StepButtonRollout);

			m_childNode.Add(m_prevButton);
			m_childNode.Add(m_nextButton);
		}

		private void StepButtonRollover()
		{
			Cursor cr = World.theWorld.GetCurrentCursor();
			cr.SetImage(m_cursorTextureFileName[m_ARROW_INDEX]);
		}

		private void StepButtonRollout()
		{
			Cursor cr=World.theWorld.GetCurrentCursor();
			cr.SetImage(m_cursorTextureFileName[m_curentCursor]);
		}

		/**
		 * AddStep:: Adds another project step to the project. 
		 * 
		 * Params: 
		 *  step -- The project step.
		 */
		public void AddStep(ProjectStep step)
		{
			m_projectStep.Add(step);

			//create step indicator
			int index=step.StepNumber-1;
			// Steps with StepNumber below 1 get no indicator. Slot 2*index is drawn while that
			// step is current, slot 2*index+1 otherwise.
			if (index >=0)
			{
				m_stepIndicators[2*index] = new Images.TextureImage(Node.m_projectStepFileName[2*index]);
				m_stepIndicators[2*index+1] = new Images.TextureImage(Node.m_projectStepFileName[2*index+1]);
			}
		}

		/**
		 * MoveToNextStep:: Called to move to the next project step. If no more steps are left, the project ends.
		 */
		public virtual void MoveToNextStep()
		{
			// A step must be active here, since GetCurrentProjectStep returns null otherwise. Past
			// the last step the project ends and prints.
			GetCurrentProjectStep().End();
			m_projStepIndex=NextStepIndex();

			if (0 <= m_projStepIndex && m_projStepIndex < m_projectStep.Count)
				StartStep();
			else
				End();
		}

		/**
		 * NextStepIndex:: Utility method for moving to the next step in the project. 
		 */
		public virtual int NextStepIndex()
		{
			// Subclasses override this to skip steps. Navigation, button visibility, Save and Load
			// all go through it.
			return m_projStepIndex+1;
		}

		/**
		 * MoveToPrevStep:: Called to move to the project step. If the project is at its first step, the project studio menu is loaded.
		 */
		public virtual void MoveToPrevStep()
		{
			// Stepping back before the first step leaves the project for the studio menu.
			GetCurrentProjectStep().End();
			m_projStepIndex=PrevStepIndex();

			if (0 <= m_projStepIndex && m_projStepIndex < m_projectStep.Count)
				StartStep();
			else
				World.theWorld.StartProjectStudioMenu();
		}

		/**
		 * PrevStepIndex:: Utility method for moving into the previous project step.
		 */
		public virtual int PrevStepIndex()
		{
			return m_projStepIndex-1;
		}

		/**
		 * StartStep:: Called when the project begins a new step.
		 */
		protected virtual void StartStep()
		{
			//Drawer Shorthand property
			DACS_IO.Console.theConsole.DrawerSoftSwitch(m_projectStep[m_projStepIndex] is DesignProjectStep);

			// Buttons are updated before the step begins, so Begin sees the final child list.
			DetermineStepButtonVisibility();

			//determine if the project step is paintable
			if (PaintingTool.m_enabled = GetCurrentProjectStep().IsPaintable())
			{
				// The enclosing condition also assigns PaintingTool.m_enabled. The tray opens only
				// for a paintable step while the drawer is enabled.
				if (DACS_IO.Console.theConsole.isDrawerEnabled())
					World.theWorld.OnTrayOpen();
				else
				{
					World.theWorld.OnTrayClose();
				}
			}
			else
			{
				World.theWorld.OnTrayClose();
			}

			GetCurrentProjectStep().Begin();
		}

		/**
		 * DetermineStepButtonVisibility:: Method used in order to determine if project-switching buttons need to be shown.
		 */
		protected virtual void DetermineStepButtonVisibility()
		{
			int prevStepIdx=PrevStepIndex();
			
			// The previous button is shown only when the previous step is a design step, so it
			// never leads back into the intro.
			if ( 0<= prevStepIdx && prevStepIdx < m_projectStep.Count && m_projectStep[prevStepIdx] is DesignProjectStep)
				ShowPrevButton();
			else
				HidePrevButton();
			
			int nextStepIdx=NextStepIndex();

			if (0<= nextStepIdx && nextStepIdx < m_projectStep.Count)
				ShowNextButton();
			else
				HideNextButton();
		}

		/**
		 * HidePrevButton:: Used to hide the previous step button. 
		 */
		protected void HidePrevButton()
		{
			// The Contains checks make show and hide repeatable without adding duplicate children.
			if ( m_childNode.Contains(m_prevButton))
				m_childNode.Remove(m_prevButton);
		}

		/**
		 * ShowPrevButton:: Used to show the previous step button.
		 */
		protected void ShowPrevButton()
		{
			if (!m_childNode.Contains(m_prevButton))
				m_childNode.Add(m_prevButton);						
		}

		/**
		 * HideNextButton:: Used to hide the next step button. 
		 */
		protected void HideNextButton()
		{
			if (m_childNode.Contains(m_nextButton))
				m_childNode.Remove(m_nextButton);	
		}

		/**
		 * ShowNextButton:: Used to show the next step button. 
		 */
		protected void ShowNextButton()
		{
			if (!m_childNode.Contains(m_nextButton))
				m_childNode.Add(m_nextButton);	
		}

		/**
		 * GetCurrentProjectStep:: method return currently displayed project step.
		 */
		public ProjectStep GetCurrentProjectStep()
		{
			return (m_projStepIndex>=0)&&(m_projStepIndex<m_projectStep.Count)?(ProjectStep) m_projectStep[m_projStepIndex]:null;
		}

		/**
		 * Begin:: Used to start the project.
		 */
		public void Begin()
		{
			// An empty project does not start; the index stays -1.
			if (m_projectStep.Count >0)
				BeginAt(0);
		}

		/**
		 * BeginAt:: Used to start a project at a certain project step.
		 * 
		 * Params: 
		 * ... stepIdx -- The project's step ID.
		 */
		public void BeginAt(int stepIdx)
		{
			// stepIdx must be a valid index, because StartStep reads m_projectStep[stepIdx]
			// directly.
			m_projStepIndex=stepIdx;
			StartStep();
		}

		/**
		 * End:: Used to end the project. Prints the project output, then shows the instructions or the save menu.
		 */
		public virtual void End()
		{
			Bitmap[] output=GenerateProjectOutput();
			
			DACSPrint.Print(output);
			
			PrintUtilities.DisposeAll(output);

			Bitmap[] instructions=ObtainProjectInstructions();
			// When instructions exist, the instructions menu is started instead of the save menu.
			if (instructions!=null && instructions.Length>0)
			{
				World.theWorld.StartMenu(new MenuComponents.PrintInstructionsMenu(World.theWorld, this, instructions));
				return;
			}
			
			World.theWorld.StartMenu(new MenuComponents.SaveProjectMenu(World.theWorld, this, new MenuComponents.MenuDoneCallback(World.theWorld.StartProjectStudioMenu)));
		}

		/**
		 * IsEnded:: Returns true if there are no more steps in the project, false otherwise.
		 */
		public bool IsEnded()
		{
			return (m_projStepIndex< 0)||(m_projStepIndex >=m_projectStep.Count);
		}

		/**
		 * Save:: Method called when saving a project. 
		 */
		public virtual void Save()
		{
			string projPath=GetProjectPath();

			bool foundValidThumbnail=false;

			// The loop below moves m_projStepIndex itself so that NextStepIndex overrides apply.
			// The old index is restored afterwards.
			int oldIndex=m_projStepIndex;

			if (!IsEnded())
				GetCurrentProjectStep().End();

			for (m_projStepIndex=0; (m_projStepIndex>=0) && (m_projStepIndex<m_projectStep.Count); m_projStepIndex=NextStepIndex())
			{
				ProjectStep step=GetCurrentProjectStep();
				// Each step is saved as "s" plus its list index, e.g. "<project folder>/s1". Load
				// reads the same names, so step order must not change between save and load.
				step.Save(projPath  + "s" + m_projStepIndex);
				
				// Only the first design step supplies the gallery thumbnail, "<id>_T.png".
				if (step is DesignProjectStep && !foundValidThumbnail)
				{
					string thumbPath=FilePaths.DACSThisUserGallery + "/" + m_projectId + "_T.png";
					System.Drawing.Bitmap thumb=((DesignProjectStep) step).GenerateThumbnail();
					thumb.Save(thumbPath, ImageFormat.Png);

					foundValidThumbnail=true;
				}
			}

			m_projStepIndex=oldIndex;
		}

		/**
		 * IsSavable:: Used to tell whether a project is savable (that means if it's not a project intro).
		 * 
		 * Returns: True if the project is savable, false otherwise.
		 */
		public virtual bool IsSavable()
		{
			return !(GetCurrentProjectStep() is IntroProjectStep);
		}


		/**
		 * Load:: Method used to load a project from a project identifier.
		 */
		public virtual void Load(string projIdentifier)
		{
			// The id is set first so that GetProjectPath reuses the existing folder instead of
			// allocating a new one.
			m_projectId=projIdentifier;

			//end current step if not already done so
			if (!IsEnded())
				GetCurrentProjectStep().End();

			string projPath=GetProjectPath();
			
			int startIndex=-1;

			//Load each project step
			for (m_projStepIndex=0; (m_projStepIndex>=0) && (m_projStepIndex<m_projectStep.Count); m_projStepIndex=NextStepIndex())
			{
				ProjectStep step=GetCurrentProjectStep();
				step.Load(projPath + "s" + m_projStepIndex);

				// Loading resumes at the first design step, skipping the intro.
				if (step is DesignProjectStep && startIndex==-1)
					startIndex=m_projStepIndex;	
			}

			//Begin from first non-intro step
			BeginAt(startIndex);
		}

		/**
		 * GenerateProjectOutput:: Method called to generate the printable output of the project, simply returns null.
		 */
		public virtual Bitmap[] GenerateProjectOutput()
		{ 
			return null;
		}

		/**
		 * ObtainProjectInstructions:: Method to obtain the instruction images of the project to be printed.
		 */
		public virtual Bitmap[] ObtainProjectInstructions()
		{
			return null;
		}

		/**
		 * GetPrintOutput:: Gets the print output of a given step of the project.
		 * 
		 * Params: 
		 *  stepId -- The step's ID.
		 */
		protected Bitmap GetPrintOutput(int stepId)
		{
			// stepId is a list index, not a StepNumber; a step that is not a design step gives
			// null.
			ProjectStep step=(ProjectStep) m_projectStep[stepId];
			if (step is DesignProjectStep)
			   return ((DesignProjectStep)step).GeneratePrintOutput();

			return null;
		}
	
		/**
		 * GetProjectPath:: Gets the abosolute path to the project.
		 * 
		 * Returns: The project's absolute path as a string. 
		 */
		protected string GetProjectPath()
		{
			// The id and its folder are created only on first use, e.g. on the first Save of a new
			// project.
			if (m_projectId==null)
			{
				m_projectId = FilePaths.nextFolderName(FilePaths.DACSThisUserProjects, "PRJ."+GetType().Name+".");
				System.IO.Directory.CreateDirectory(FilePaths.DACSThisUserProjects + "/" + m_projectId);
			}

			return FilePaths.DACSThisUserProjects + "/" + m_projectId + "/"; 
		}

		/**
		 * OnStylusDown:: Called when the stylus is down.
		 */
		public override void OnStylusDown(float stylusX, float stylusY)
		{
			ProjectStep step=GetCurrentProjectStep();
			if (step!=null)
				step.OnStylusDown(stylusX, stylusY);

			// The current step gets the stylus before the child nodes, including the step buttons.
			base.OnStylusDown (stylusX, stylusY);
		}

		/**
		 * OnStylusUp:: Called when the stylus is up. Notifies its current project step as well.
		 */
		public override void OnStylusUp(float stylusX, float stylusY)
		{
			ProjectStep step=GetCurrentProjectStep();
			if (step!=null)
				step.OnStylusUp(stylusX, stylusY);

			base.OnStylusUp (stylusX, stylusY);
		}

		/**
		 * OnStylusMove:: Called when the stylus moves. Notifies its current project step as well.
		 */
		public override void OnStylusMove(float stylusX, float stylusY)
		{
			ProjectStep step=GetCurrentProjectStep();
			if (step!=null)
				step.OnStylusMove(stylusX, stylusY);

			base.OnStylusMove (stylusX, stylusY);
		}

		/**
		 * Render:: Called when the project must be rendered.
		 */
		public override void Render()
		{
			// With no current step, nothing is drawn, not even the step buttons.
			ProjectStep step=GetCurrentProjectStep();
			if (step!=null)
			{
				//step can manage its spatial transform
				step.Render();

				//rendering state
				VideoCardAware.m_videoCard.BeginScene();

				int index=step.StepNumber-1;
				if (index>=0)
				{
					// Indicators run left to right from x = 30, 80 apart, at y = -20. Only pairs
					// with images advance x, e.g. three numbered steps draw at x = 30, 110 and
					// 190.
					float x=30, dx=80, y=-20;
					for (int i=0; i<m_stepIndicators.Length; i+=2)
					{
						if (m_stepIndicators[i] != null)
						{
							int idx=(i/2==index)?i:i+1;
							
							m_stepIndicators[idx].SafeRender(x,y);
							x+=dx;
						}
					}
				}

				RenderChildNodes();

				VideoCardAware.m_videoCard.EndScene();
			}
		}

		/**
		 * Dispose:: Restricted. Use ForceDispose().
		 */
		public override void Dispose()
		{	
		}

		/**
		 * ForceDispose:: Disposes the project step indicator.
		 */
		public void ForceDispose()
		{
			//indicator images
			foreach (Images.TextureImage tex in m_stepIndicators)
			{
				// Slots for step numbers the project never added stay null.
				if (tex!=null)
					tex.Dispose();
			}

			//projectstep
			foreach(ProjectStep step in m_projectStep)
			{
				step.Dispose();
			}
		}
	}
}
