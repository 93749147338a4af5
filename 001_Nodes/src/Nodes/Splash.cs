/*
 * Shows the splash as two AnimationSequence2D objects added to World.theWorld's child list and
 * started. The first is a two-entry sequence from A1FPSTFRM1 whose Finished event calls
 * World.theWorld.StartIntroSequence. The second is a two-entry looping sequence from A1FPSTFRM2
 * and A1FPSTFRM3. This node's Render, Dispose and Restore are empty, so the sequences are held
 * only in the world's list.
 */
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;
using DACS.Images;
using DACS.Nodes.MenuComponents.Buttons;

namespace DACS.Nodes
{
	/// <summary>
	/// Container for DACS Splash Instance
	/// </summary>
	public class DACSSplash : Node
	{
		/// <summary>
		/// DACSSplash Constructor for instance of DACS Splash Animaitons
		/// </summary>
		/// <param name="parentNode"></param>
		public DACSSplash(Node parentNode) : base(parentNode)
		{
			string imgBaseFolder	= FilePaths.BaseIntro + @"/A1FPST/";
			string[] imgPath		= {
										imgBaseFolder + @"A1FPSTFRM1.png", 
										imgBaseFolder + @"A1FPSTFRM2.png",
					                    imgBaseFolder + @"A1FPSTFRM3.png"
								      };

			// Create array of KeyFrame objects, one for each frame of animation
			TextureImage[] img_sequence_1			= AnimationSequence2D.RetrieveAnimationCells(m_CANVAS_WIDTH, m_CANVAS_HEIGHT,
				new string[] { imgPath[0], imgPath[0] });
			// These cells are loaded with m_CANVAS_WIDTH and m_HALF_CANVAS_WIDTH as the two sizes,
			// while img_sequence_1 uses m_CANVAS_WIDTH and m_CANVAS_HEIGHT. Both cells of
			// img_sequence_1 come from the same path.
			TextureImage[] img_promo_animation_2	= AnimationSequence2D.RetrieveAnimationCells(m_CANVAS_WIDTH, m_HALF_CANVAS_WIDTH,
				new string[] { imgPath[1], imgPath[2] });

			AnimationSequence2D.KeyFrame[] kf_sequence_1				= {	new AnimationSequence2D.KeyFrame(img_sequence_1,				0, 0, 0,	1.0f, 1.0f),
																			new AnimationSequence2D.KeyFrame(null,					   4000, 0, 0,	1.0f, 1.0f) };
			AnimationSequence2D.KeyFrame[] kf_promo_animation_frames_1	= {	new AnimationSequence2D.KeyFrame(img_promo_animation_2,			0, 0, 0,	1.0f, 1.0f),
																			new AnimationSequence2D.KeyFrame(null,					   1000, 0, 0,	1.0f, 1.0f) };


			//animation creation and addition to world
			AnimationSequence2D animation_1	= new AnimationSequence2D(this);
			animation_1.m_keyFrame.Add(kf_sequence_1[0]);
			animation_1.m_keyFrame.Add(kf_sequence_1[1]);
			// Only animation_1 carries a Finished handler. animation_2 loops, and nothing in this
			// class stops or removes it when StartIntroSequence runs.
			animation_1.Finished += new AnimationFinishedEventHandler(World.theWorld.StartIntroSequence);

			AnimationSequence2D animation_2 = new AnimationSequence2D(this);
			animation_2.m_keyFrame.Add(kf_promo_animation_frames_1[0]);
			animation_2.m_keyFrame.Add(kf_promo_animation_frames_1[1]);
			animation_2.m_loopContinually = true;

			World.theWorld.m_childNode.Add(animation_1);
			World.theWorld.m_childNode.Add(animation_2);

			//throw animations in sequence
			animation_1.StartAnimation();
			animation_2.StartAnimation();
		}

		public override void Render() {}
		public override void Dispose() {}
		public override void Restore() {}
	}
}
