/*
 * Builds the full screen eraser effects as groups of two-dimensional key-frame animations. The
 * constructor picks one builder from the eraser type. Each builder loads texture cells from PNG
 * files, lays out key frames, wraps them in AnimationSequence2D objects, adds those to
 * World.theWorld's child list and starts them. The node itself renders, disposes and restores
 * nothing, so all its work happens during construction and the world node holds every sequence
 * created. Each builder subscribes World.theWorld.RemoveAnimation to the Finished event of exactly
 * one sequence, one whose last key frame carries the highest second argument in that effect.
 */
using System;

namespace DACS.Nodes
{
	/// <summary>
	/// Defines the full screen eraser animations
	/// </summary>
	public class FSEAnimation : Node
	{
		/// <summary>
		/// Dispatches on the eraser type to at most one builder. TalrefenWaterfall and
		/// PritevioRainbow share an empty case. The switch has no default, so any unlisted value
		/// also leaves the node with no animations. In every case the base constructor still runs
		/// with parentNode.
		/// </summary>
		public FSEAnimation(Node parentNode, FullScreenEraser.EraserType type) : base(parentNode)
		{
			switch(type)
			{
				case FullScreenEraser.EraserType.Rain:
					CreateRainAnim();
					break;
				case FullScreenEraser.EraserType.TalrefenTiger:
					CreateTigerAnim();
					break;
				case FullScreenEraser.EraserType.TalrefenMonkey:
					CreateMonkeyAnim();
					break;
				case FullScreenEraser.EraserType.PritevioClap:
					CreateClapAnim();
					break;
				case FullScreenEraser.EraserType.PritevioSneak:
					CreateSneakAnim();
					break;
				case FullScreenEraser.EraserType.TalrefenWaterfall:
				case FullScreenEraser.EraserType.PritevioRainbow:
					break;
			}
		}
		#region Node implementation

		/// <summary>
		/// Left empty: the sequences built below go into World.theWorld's child list rather than
		/// into a field of this node, so this node holds nothing of its own to draw.
		/// </summary>
		public override void Render()
		{
		}
		
		/// <summary>
		/// Empty as well: no field of this node refers to the sequences or texture arrays it
		/// creates, so there is nothing here to release; those objects stay reachable through
		/// World.theWorld's child list.
		/// </summary>
		public override void Dispose()
		{
		}
		
		/// <summary>
		/// Empty for the same reason: nothing created during construction is stored on this node.
		/// </summary>
		public override void Restore()
		{
		}
		#endregion

		/// <summary>
		/// Builds eight two-key-frame sequences whose start values are staggered: sequences 1, 2
		/// and 4 start at 0, 3 at 1000, 5 and 6 at 2000, and 7 and 8 at 3000. Their last frames end
		/// at 2000 (1 to 3), 2020 (4), 4000 (5), 4020 (6) and 5000 (7 and 8).
		/// </summary>
		private void CreateRainAnim()
		{
			// Convert input texture into texture
			string[] fileNames = new string[4];
			// All four entries hold the same path, so the four texture arrays below are all built
			// from that one file. Changing a single entry changes only the drops that use the
			// matching array.
			fileNames[0] = @FilePaths.BaseDrawingToolsFSE + "/A1TLFSEF01.png";
			fileNames[1] = @FilePaths.BaseDrawingToolsFSE + "/A1TLFSEF01.png";
			fileNames[2] = @FilePaths.BaseDrawingToolsFSE + "/A1TLFSEF01.png";
			fileNames[3] = @FilePaths.BaseDrawingToolsFSE + "/A1TLFSEF01.png";

				
			// Each call passes the same file twice, so every array asks for two cells from one
			// image, at 256 by 256 rather than the canvas-based sizes used by the other builders.
			Images.TextureImage[] imageTextureArray1 = AnimationSequence2D.RetrieveAnimationCells(256,256,
				new string[]{fileNames[0], fileNames[0]});
			
			Images.TextureImage[] imageTextureArray2 = AnimationSequence2D.RetrieveAnimationCells(256,256,
				new string[]{fileNames[1], fileNames[1]});
			
			Images.TextureImage[] imageTextureArray3 = AnimationSequence2D.RetrieveAnimationCells(256,256,
				new string[]{fileNames[2], fileNames[2]});
			
			Images.TextureImage[] imageTextureArray4 = AnimationSequence2D.RetrieveAnimationCells(256,256,
				new string[]{fileNames[3], fileNames[3]});
			
			// A sequence of timed frames that define an animation for a drop of rain
			AnimationSequence2D.KeyFrame[] frame1 = new AnimationSequence2D.KeyFrame[2];
			// Only the first key frame carries textures; the closing frame passes null textures
			// and holds the end values. For this drop the third and fourth arguments go from 100,
			// 0 to 0, 120 while the second goes from 0 to 2000.
			frame1[0] = new AnimationSequence2D.KeyFrame(imageTextureArray1, 0, 100, 0, 1, 1);
			frame1[1] = new AnimationSequence2D.KeyFrame(null, 2000, 0, 120, 1, 1);
			
			// Another sequence of timed frames that define an animation for a drop of rain
			AnimationSequence2D.KeyFrame[] frame2 = new AnimationSequence2D.KeyFrame[2];
			frame2[0] = new AnimationSequence2D.KeyFrame(imageTextureArray2, 0, 400, 0, 1, 1);
			frame2[1] = new AnimationSequence2D.KeyFrame(null, 2000, 10, 400, 1, 1);

			// Another sequence of timed frames that define an animation for a drop of rain
			AnimationSequence2D.KeyFrame[] frame3 = new AnimationSequence2D.KeyFrame[2];
			// This drop's first key frame is at 1000, so its span of 1000 to 2000 is half as long
			// as the 0 to 2000 spans of the first two drops, yet it travels from 700, 50 to 400,
			// 600.
			frame3[0] = new AnimationSequence2D.KeyFrame(imageTextureArray3, 1000, 700, 50, 1, 1);
			frame3[1] = new AnimationSequence2D.KeyFrame(null, 2000, 400, 600, 1, 1);

			// A sequence of timed frames that define an animation for a drop of rain
			AnimationSequence2D.KeyFrame[] frame4 = new AnimationSequence2D.KeyFrame[2];
			frame4[0] = new AnimationSequence2D.KeyFrame(imageTextureArray4, 0, 500, 50, 1, 1);
			frame4[1] = new AnimationSequence2D.KeyFrame(null, 2020, 0, 600, 1, 1);

			// Another sequence of timed frames that define an animation for a drop of rain
			AnimationSequence2D.KeyFrame[] frame5 = new AnimationSequence2D.KeyFrame[2];
			// frame5 and frame6 reuse imageTextureArray3 and imageTextureArray4, and frame7 and
			// frame8 reuse arrays 1 and 2, so the eight sequences draw on only four texture
			// arrays.
			frame5[0] = new AnimationSequence2D.KeyFrame(imageTextureArray3, 2000, 800, 150, 1, 1);
			frame5[1] = new AnimationSequence2D.KeyFrame(null, 4000, 500, 700, 1, 1);

			// A sequence of timed frames that define an animation for a drop of rain
			AnimationSequence2D.KeyFrame[] frame6 = new AnimationSequence2D.KeyFrame[2];
			frame6[0] = new AnimationSequence2D.KeyFrame(imageTextureArray4, 2000, 1000, 50, 1, 1);
			frame6[1] = new AnimationSequence2D.KeyFrame(null, 4020, 200, 800, 1, 1);

			// Another sequence of timed frames that define an animation for a drop of rain
			AnimationSequence2D.KeyFrame[] frame7 = new AnimationSequence2D.KeyFrame[2];
			frame7[0] = new AnimationSequence2D.KeyFrame(imageTextureArray1, 3000, 200, 0, 1, 1);
			frame7[1] = new AnimationSequence2D.KeyFrame(null, 5000, 100, 120, 1, 1);

			// Another sequence of timed frames that define an animation for a drop of rain
			AnimationSequence2D.KeyFrame[] frame8 = new AnimationSequence2D.KeyFrame[2];
			frame8[0] = new AnimationSequence2D.KeyFrame(imageTextureArray2, 3000, 500, 0, 1, 1);
			frame8[1] = new AnimationSequence2D.KeyFrame(null, 5000, 110, 800, 1, 1);
			
			// Each sequence is constructed with this node as parent but added to World.theWorld's
			// child list further down, with its key frames added in ascending order of the second
			// argument. All eight are in the world list before StartAnimation is called on any of
			// them.
			AnimationSequence2D animation1 = new AnimationSequence2D(this);
			animation1.m_keyFrame.Add(frame1[0]);
			animation1.m_keyFrame.Add(frame1[1]);
			
			AnimationSequence2D animation2 = new AnimationSequence2D(this);
			animation2.m_keyFrame.Add(frame2[0]);
			animation2.m_keyFrame.Add(frame2[1]);

			AnimationSequence2D animation3 = new AnimationSequence2D(this);
			animation3.m_keyFrame.Add(frame3[0]);
			animation3.m_keyFrame.Add(frame3[1]);

			AnimationSequence2D animation4 = new AnimationSequence2D(this);
			animation4.m_keyFrame.Add(frame4[0]);
			animation4.m_keyFrame.Add(frame4[1]);

			AnimationSequence2D animation5 = new AnimationSequence2D(this);
			animation5.m_keyFrame.Add(frame5[0]);
			animation5.m_keyFrame.Add(frame5[1]);

			AnimationSequence2D animation6 = new AnimationSequence2D(this);
			animation6.m_keyFrame.Add(frame6[0]);
			animation6.m_keyFrame.Add(frame6[1]);

			AnimationSequence2D animation7 = new AnimationSequence2D(this);
			animation7.m_keyFrame.Add(frame7[0]);
			animation7.m_keyFrame.Add(frame7[1]);

			AnimationSequence2D animation8 = new AnimationSequence2D(this);
			animation8.m_keyFrame.Add(frame8[0]);
			animation8.m_keyFrame.Add(frame8[1]);

			#region Finished event handling
			
			// Only animation8 gets the Finished handler. Its last key frame at 5000 ties with
			// animation7's for the highest second argument in this effect, the same choice every
			// other builder makes for its own handler.
			animation8.Finished += new AnimationFinishedEventHandler(DACS.Nodes.World.theWorld.RemoveAnimation);
			
			#endregion

			// Add nodes to the DrawingTools world node
			DACS.Nodes.World.theWorld.m_childNode.Add(animation1);
			DACS.Nodes.World.theWorld.m_childNode.Add(animation2);
			DACS.Nodes.World.theWorld.m_childNode.Add(animation3);
			DACS.Nodes.World.theWorld.m_childNode.Add(animation4);
			DACS.Nodes.World.theWorld.m_childNode.Add(animation5);
			DACS.Nodes.World.theWorld.m_childNode.Add(animation6);
			DACS.Nodes.World.theWorld.m_childNode.Add(animation7);
			DACS.Nodes.World.theWorld.m_childNode.Add(animation8);
			 
			//Run the animations
			animation1.StartAnimation();
			animation2.StartAnimation();
			animation3.StartAnimation();
			animation4.StartAnimation();
			animation5.StartAnimation();
			animation6.StartAnimation();
			animation7.StartAnimation();
			animation8.StartAnimation();
		}


		/// <summary>
		/// Runs three stages of two sequences each, handed over by the second argument: a pair from
		/// 0 to 2000 with fourth argument 256, a pair from 2000 to 4000 at -256, and a pair from
		/// 4000 to 6000 at 0. In every pair one sequence uses the single-cell imageTextures3, is
		/// marked m_isRenderPermanent and is added to the world list before its partner.
		/// </summary>
		private void CreateTigerAnim()
		{
			// Convert image to texture

			#region Setup Image FilePath Array

			string[] fileNames = new string[7];
			// Seven cells split into two three-cell groups (01 to 03 and 04 to 06) and one single
			// cell (07), matching the three RetrieveAnimationCells calls below.
			fileNames[0] = @FilePaths.TalrefenDrawingToolsFSE + "/A5TLFSEB01.png";
			fileNames[1] = @FilePaths.TalrefenDrawingToolsFSE + "/A5TLFSEB02.png";
			fileNames[2] = @FilePaths.TalrefenDrawingToolsFSE + "/A5TLFSEB03.png";

			fileNames[3] = @FilePaths.TalrefenDrawingToolsFSE + "/A5TLFSEB04.png";
			fileNames[4] = @FilePaths.TalrefenDrawingToolsFSE + "/A5TLFSEB05.png";
			fileNames[5] = @FilePaths.TalrefenDrawingToolsFSE + "/A5TLFSEB06.png";
				
			fileNames[6] = @FilePaths.TalrefenDrawingToolsFSE + "/A5TLFSEB07.png";

			#endregion
			
			Images.TextureImage[] imageTextures1, imageTextures2, imageTextures3;
			
			#region Retrieve Animation Cells

			imageTextures1 = AnimationSequence2D.RetrieveAnimationCells(m_HALF_CANVAS_WIDTH, m_HALF_CANVAS_WIDTH,
				new string[]{fileNames[0], fileNames[1], fileNames[2]});
			
			imageTextures2 = AnimationSequence2D.RetrieveAnimationCells(m_HALF_CANVAS_WIDTH,m_HALF_CANVAS_WIDTH,
				new string[]{fileNames[3], fileNames[4], fileNames[5]});
			
			// The single-cell array is requested at m_CANVAS_WIDTH wide by m_HALF_CANVAS_WIDTH
			// high, while the two three-cell arrays are requested square at m_HALF_CANVAS_WIDTH.
			imageTextures3 = AnimationSequence2D.RetrieveAnimationCells(m_CANVAS_WIDTH, m_HALF_CANVAS_WIDTH,
				new string[]{fileNames[6]});


			#endregion


			#region KeyFrames
			
			AnimationSequence2D.KeyFrame[] staticFrame = new AnimationSequence2D.KeyFrame[5];
			// The third argument steps by 320 every 500: -128, 192, then m_HALF_CANVAS_WIDTH, then
			// 832 and 1152, so the constant at index 2 sits between 192 and 832 in that run. The
			// closing frame at 2000 passes null textures.
			staticFrame[0] = new AnimationSequence2D.KeyFrame(imageTextures1, 0, -128, 256, 1, 1);
			staticFrame[1] = new AnimationSequence2D.KeyFrame(imageTextures1, 500, 192, 256, 1, 1);
			staticFrame[2] = new AnimationSequence2D.KeyFrame(imageTextures1, 1000, m_HALF_CANVAS_WIDTH, 256, 1, 1);
			staticFrame[3] = new AnimationSequence2D.KeyFrame(imageTextures1, 1500, 832, 256, 1, 1);
			staticFrame[4] = new AnimationSequence2D.KeyFrame(null, 2000, 1152, 256, 1, 1);

			AnimationSequence2D animationStaticSrc3 = new AnimationSequence2D(this);
			animationStaticSrc3.m_keyFrame.Add(staticFrame[0]);
			animationStaticSrc3.m_keyFrame.Add(staticFrame[1]);
			animationStaticSrc3.m_keyFrame.Add(staticFrame[2]);
			animationStaticSrc3.m_keyFrame.Add(staticFrame[3]);
			animationStaticSrc3.m_keyFrame.Add(staticFrame[4]);
			
			AnimationSequence2D.KeyFrame[] StaticFrame1 = new AnimationSequence2D.KeyFrame[2];
			// The wide single cell goes from -780 to 500 over 0 to 2000, a distance of 1280, the
			// same distance the five-frame sequence above covers from -128 to 1152 in the same
			// span.
			StaticFrame1[0] = new AnimationSequence2D.KeyFrame(imageTextures3,0,-780,256,1,1);
			StaticFrame1[1] = new AnimationSequence2D.KeyFrame(null, 2000, 500, 256, 1, 1);

			AnimationSequence2D animationStaticSrc1 = new AnimationSequence2D(this);
			animationStaticSrc1.m_keyFrame.Add(StaticFrame1[0]);
			animationStaticSrc1.m_keyFrame.Add(StaticFrame1[1]);
			// In this builder m_isRenderPermanent is set only on the sequences built from
			// imageTextures3; the other sequences leave it at the value AnimationSequence2D gives
			// it.
			animationStaticSrc1.m_isRenderPermanent = true;
			
			DACS.Nodes.World.theWorld.m_childNode.Add(animationStaticSrc1);
			DACS.Nodes.World.theWorld.m_childNode.Add(animationStaticSrc3);



			AnimationSequence2D.KeyFrame[] moveFrame = new AnimationSequence2D.KeyFrame[6];
			// The first key frame has null textures and the same position as the first textured
			// frame at 2000, so this sequence's textured frames begin just as the first stage
			// ends. The third argument then runs 640, 320, 0, -320, -640.
			moveFrame[0] = new AnimationSequence2D.KeyFrame(null, 0, 640, -256, 1, 1);
			moveFrame[1] = new AnimationSequence2D.KeyFrame(imageTextures2, 2000, 640, -256, 1, 1);
			moveFrame[2] = new AnimationSequence2D.KeyFrame(imageTextures2, 2500, 320, -256, 1, 1);
			moveFrame[3] = new AnimationSequence2D.KeyFrame(imageTextures2, 3000, 0, -256, 1, 1);
			moveFrame[4] = new AnimationSequence2D.KeyFrame(imageTextures2, 3500, -320, -256, 1, 1);
			moveFrame[5] = new AnimationSequence2D.KeyFrame(null, 4000, -640, -256, 1, 1);
			
			AnimationSequence2D animationSrc1 = new AnimationSequence2D(this);
			animationSrc1.m_keyFrame.Add(moveFrame[0]);
			animationSrc1.m_keyFrame.Add(moveFrame[1]);
			animationSrc1.m_keyFrame.Add(moveFrame[2]);
			animationSrc1.m_keyFrame.Add(moveFrame[3]);
			animationSrc1.m_keyFrame.Add(moveFrame[4]);
			animationSrc1.m_keyFrame.Add(moveFrame[5]);

			AnimationSequence2D.KeyFrame[] rMoveFrame1 = new AnimationSequence2D.KeyFrame[3];
			// The fifth argument is -1 here instead of 1. The third argument goes from 790 to
			// -490, a distance of 1280 over 2000 to 4000, matching the 640 to -640 of the move
			// sequence over the same span.
			rMoveFrame1[0] = new AnimationSequence2D.KeyFrame(null, 0, 790, -256, -1, 1);
			rMoveFrame1[1] = new AnimationSequence2D.KeyFrame(imageTextures3, 2000, 790, -256, -1, 1);
			rMoveFrame1[2] = new AnimationSequence2D.KeyFrame(null, 4000, -490, -256, -1, 1);
			
			AnimationSequence2D animationReverseSrc1 = new AnimationSequence2D(this);
			animationReverseSrc1.m_keyFrame.Add(rMoveFrame1[0]);
			animationReverseSrc1.m_keyFrame.Add(rMoveFrame1[1]);
			animationReverseSrc1.m_keyFrame.Add(rMoveFrame1[2]);
			animationReverseSrc1.m_isRenderPermanent = true;

			DACS.Nodes.World.theWorld.m_childNode.Add(animationReverseSrc1);
			DACS.Nodes.World.theWorld.m_childNode.Add(animationSrc1);
			
			AnimationSequence2D.KeyFrame[] movingFrame = new AnimationSequence2D.KeyFrame[6];
			// Third stage: the same textures and the same third-argument run as staticFrame (-128
			// to 1152), shifted to 4000 to 6000 with fourth argument 0. The frame at 0 has null
			// textures and the same position as the frame at 4000.
			movingFrame[0] = new AnimationSequence2D.KeyFrame(null, 0, -128, 0, 1, 1);
			movingFrame[1] = new AnimationSequence2D.KeyFrame(imageTextures1, 4000, -128, 0, 1, 1);
			movingFrame[2] = new AnimationSequence2D.KeyFrame(imageTextures1, 4500, 192, 0, 1, 1);
			movingFrame[3] = new AnimationSequence2D.KeyFrame(imageTextures1, 5000, m_HALF_CANVAS_WIDTH, 0, 1, 1);
			movingFrame[4] = new AnimationSequence2D.KeyFrame(imageTextures1, 5500, 832, 0, 1, 1);
			movingFrame[5] = new AnimationSequence2D.KeyFrame(null, 6000, 1152, 0, 1, 1);

			AnimationSequence2D animationSrc3 = new AnimationSequence2D(this);
			animationSrc3.m_keyFrame.Add(movingFrame[0]);
			animationSrc3.m_keyFrame.Add(movingFrame[1]);
			animationSrc3.m_keyFrame.Add(movingFrame[2]);
			animationSrc3.m_keyFrame.Add(movingFrame[3]);
			animationSrc3.m_keyFrame.Add(movingFrame[4]);			
			animationSrc3.m_keyFrame.Add(movingFrame[5]);

			#region Finished event handling
			
			// The Finished handler goes on animationSrc3, whose last frame at 6000 ties with
			// animationReverseSrc2's as the latest in this effect.
			animationSrc3.Finished += new AnimationFinishedEventHandler(DACS.Nodes.World.theWorld.RemoveAnimation);
			
			#endregion

			AnimationSequence2D.KeyFrame[] rMovingFrame2 = new AnimationSequence2D.KeyFrame[3];
			// Unlike animationReverseSrc1, this sequence keeps fifth argument 1. It moves from
			// -800 to 480, again 1280, over 4000 to 6000.
			rMovingFrame2[0] = new AnimationSequence2D.KeyFrame(null, 0, -800, 0, 1, 1);
			rMovingFrame2[1] = new AnimationSequence2D.KeyFrame(imageTextures3, 4000, -800, 0, 1, 1);
			rMovingFrame2[2] = new AnimationSequence2D.KeyFrame(null, 6000, 480, 0, 1, 1);
			
			AnimationSequence2D animationReverseSrc2 = new AnimationSequence2D(this);
			animationReverseSrc2.m_keyFrame.Add(rMovingFrame2[0]);
			animationReverseSrc2.m_keyFrame.Add(rMovingFrame2[1]);
			animationReverseSrc2.m_keyFrame.Add(rMovingFrame2[2]);
			animationReverseSrc2.m_isRenderPermanent = true;

			DACS.Nodes.World.theWorld.m_childNode.Add(animationReverseSrc2);
			DACS.Nodes.World.theWorld.m_childNode.Add(animationSrc3);
			#endregion

			#region Animations

			//Run the animations
			animationStaticSrc1.StartAnimation();
			animationStaticSrc3.StartAnimation();
			
			animationReverseSrc1.StartAnimation();
			animationSrc1.StartAnimation();
			
			animationReverseSrc2.StartAnimation();
			animationSrc3.StartAnimation();
			#endregion
		}


		/// <summary>
		/// Follows the tiger layout with two stages instead of three: a pair from 0 to 2000 with
		/// fourth argument -64 and a pair from 2000 to 4000 at 320. All three cell arrays are
		/// requested at m_CANVAS_WIDTH by m_HALF_CANVAS_WIDTH. The single-cell sequence in each
		/// pair is again m_isRenderPermanent and is added to the world first.
		/// </summary>
		private void CreateMonkeyAnim()
		{
			// Convert input texture into texture
			#region Setup Image FilePath Array

			string[] fileNames = new string[7];
			fileNames[0] = @FilePaths.TalrefenDrawingToolsFSE + "/A5TLFSED01.png";
			fileNames[1] = @FilePaths.TalrefenDrawingToolsFSE + "/A5TLFSED02.png";
			fileNames[2] = @FilePaths.TalrefenDrawingToolsFSE + "/A5TLFSED03.png";
			
			fileNames[3] = @FilePaths.TalrefenDrawingToolsFSE + "/A5TLFSED04.png";
			fileNames[4] = @FilePaths.TalrefenDrawingToolsFSE + "/A5TLFSED05.png";
			fileNames[5] = @FilePaths.TalrefenDrawingToolsFSE + "/A5TLFSED06.png";
			
			fileNames[6] = @FilePaths.TalrefenDrawingToolsFSE + "/A5TLFSED07.png";
			
			#endregion



			Images.TextureImage[] imageTextures1, imageTextures2, imageTextures3;
			
			
			#region Retrieve Animation Cells

			imageTextures1 = AnimationSequence2D.RetrieveAnimationCells(m_CANVAS_WIDTH,m_HALF_CANVAS_WIDTH,
				new string[]{fileNames[0], fileNames[1], fileNames[2]});
			
			imageTextures2 = AnimationSequence2D.RetrieveAnimationCells(m_CANVAS_WIDTH,
				m_HALF_CANVAS_WIDTH,
				new string[]{fileNames[3], fileNames[4], fileNames[5]});
			
			imageTextures3 = AnimationSequence2D.RetrieveAnimationCells(m_CANVAS_WIDTH, m_HALF_CANVAS_WIDTH,
				new string[]{fileNames[6]});


			#endregion


			#region KeyFrames
			
			AnimationSequence2D.KeyFrame[] staticFrame = new AnimationSequence2D.KeyFrame[5];
			// The first stage uses imageTextures2 (cells 04 to 06), not imageTextures1. Its third
			// argument falls by 320 per 500 from 640 to -320, then by 360 to -680 in the closing
			// null-texture frame.
			staticFrame[0] = new AnimationSequence2D.KeyFrame(imageTextures2, 0, 640, -64, 1, 1);
			staticFrame[1] = new AnimationSequence2D.KeyFrame(imageTextures2, 500, 320, -64, 1, 1);
			staticFrame[2] = new AnimationSequence2D.KeyFrame(imageTextures2, 1000, 0, -64, 1, 1);
			staticFrame[3] = new AnimationSequence2D.KeyFrame(imageTextures2, 1500, -320, -64, 1, 1);
			staticFrame[4] = new AnimationSequence2D.KeyFrame(null, 2000, -680, -64, 1, 1);

			AnimationSequence2D animationStaticSrc3 = new AnimationSequence2D(this);
			animationStaticSrc3.m_keyFrame.Add(staticFrame[0]);
			animationStaticSrc3.m_keyFrame.Add(staticFrame[1]);
			animationStaticSrc3.m_keyFrame.Add(staticFrame[2]);
			animationStaticSrc3.m_keyFrame.Add(staticFrame[3]);
			animationStaticSrc3.m_keyFrame.Add(staticFrame[4]);
			
			AnimationSequence2D.KeyFrame[] StaticFrame1 = new AnimationSequence2D.KeyFrame[2];
			// 1216 to -104 is a span of 1320, the same as the 640 to -680 span of staticFrame over
			// the same 0 to 2000.
			StaticFrame1[0] = new AnimationSequence2D.KeyFrame(imageTextures3,0,1216,-64,1,1);
			StaticFrame1[1] = new AnimationSequence2D.KeyFrame(null, 2000, -104, -64, 1, 1);

			AnimationSequence2D animationStaticSrc1 = new AnimationSequence2D(this);
			animationStaticSrc1.m_keyFrame.Add(StaticFrame1[0]);
			animationStaticSrc1.m_keyFrame.Add(StaticFrame1[1]);
			animationStaticSrc1.m_isRenderPermanent = true;
			
			DACS.Nodes.World.theWorld.m_childNode.Add(animationStaticSrc1);
			DACS.Nodes.World.theWorld.m_childNode.Add(animationStaticSrc3);



			AnimationSequence2D.KeyFrame[] moveFrame = new AnimationSequence2D.KeyFrame[6];
			moveFrame[0] = new AnimationSequence2D.KeyFrame(null, 0, -896, 320,1,1);
			// Textured frames begin at 2000 and the third argument climbs by 384 per step: -896,
			// -512, -128, 256, 640.
			moveFrame[1] = new AnimationSequence2D.KeyFrame(imageTextures1, 2000, -896, 320,1,1);
			moveFrame[2] = new AnimationSequence2D.KeyFrame(imageTextures1, 2500, -512, 320,1,1);
			moveFrame[3] = new AnimationSequence2D.KeyFrame(imageTextures1, 3000, -128, 320,1,1);
			moveFrame[4] = new AnimationSequence2D.KeyFrame(imageTextures1, 3500, 256, 320,1,1);
			moveFrame[5] = new AnimationSequence2D.KeyFrame(null, 4000, 640, 320,1,1);
			
			AnimationSequence2D animationSrc1 = new AnimationSequence2D(this);
			animationSrc1.m_keyFrame.Add(moveFrame[0]);
			animationSrc1.m_keyFrame.Add(moveFrame[1]);
			animationSrc1.m_keyFrame.Add(moveFrame[2]);
			animationSrc1.m_keyFrame.Add(moveFrame[3]);
			animationSrc1.m_keyFrame.Add(moveFrame[4]);
			animationSrc1.m_keyFrame.Add(moveFrame[5]);

			#region Finished Event

			// Finished is attached to animationSrc1, whose last frame at 4000 ties with
			// animationReverseSrc1's for the end of this effect.
			animationSrc1.Finished += new AnimationFinishedEventHandler(DACS.Nodes.World.theWorld.RemoveAnimation);
			
			#endregion


			AnimationSequence2D.KeyFrame[] rMoveFrame1 = new AnimationSequence2D.KeyFrame[3];
			// With fifth argument -1, this single-cell sequence moves from -1472 to 64, a span of
			// 1536, equal to the -896 to 640 span of animationSrc1 over the same 2000 to 4000.
			rMoveFrame1[0] = new AnimationSequence2D.KeyFrame(null, 0, -1472, 320, -1, 1);
			rMoveFrame1[1] = new AnimationSequence2D.KeyFrame(imageTextures3, 2000, -1472, 320, -1, 1);
			rMoveFrame1[2] = new AnimationSequence2D.KeyFrame(null, 4000, 64, 320, -1, 1);
			
			AnimationSequence2D animationReverseSrc1 = new AnimationSequence2D(this);
			animationReverseSrc1.m_keyFrame.Add(rMoveFrame1[0]);
			animationReverseSrc1.m_keyFrame.Add(rMoveFrame1[1]);
			animationReverseSrc1.m_keyFrame.Add(rMoveFrame1[2]);
			animationReverseSrc1.m_isRenderPermanent = true;

			DACS.Nodes.World.theWorld.m_childNode.Add(animationReverseSrc1);
			DACS.Nodes.World.theWorld.m_childNode.Add(animationSrc1);

			#endregion
			 
			//Run the animations
			animationStaticSrc1.StartAnimation();
			animationStaticSrc3.StartAnimation();
			
			animationReverseSrc1.StartAnimation();
			animationSrc1.StartAnimation();
		}
		
		/// <summary>
		/// Uses a different shape from the other builders. Two four-cell sequences run from 0 to
		/// 1000, a fixed single cell holds from 1000 to 2250, and another single cell changes its
		/// last two arguments from 0.1 to 4 between 1500 and 2250. No sequence here sets
		/// m_isRenderPermanent, and every cell array is requested square at m_HALF_CANVAS_WIDTH.
		/// </summary>
		private void CreateClapAnim()
		{
			#region Setup Image FilePath Array

			string[] fileNames = new string[10];
			fileNames[0] = @FilePaths.PritevioDrawingToolsFSE + "/A4TLFSEA01.png";
			fileNames[1] = @FilePaths.PritevioDrawingToolsFSE + "/A4TLFSEA02.png";
			fileNames[2] = @FilePaths.PritevioDrawingToolsFSE + "/A4TLFSEA03.png";
			fileNames[3] = @FilePaths.PritevioDrawingToolsFSE + "/A4TLFSEA04.png";
			fileNames[4] = @FilePaths.PritevioDrawingToolsFSE + "/A4TLFSEA05.png";
			fileNames[5] = @FilePaths.PritevioDrawingToolsFSE + "/A4TLFSEA06.png";
			fileNames[6] = @FilePaths.PritevioDrawingToolsFSE + "/A4TLFSEA07.png";
			fileNames[7] = @FilePaths.PritevioDrawingToolsFSE + "/A4TLFSEA08.png";
			// The list has no 09 or 11: index 8 holds cell 10 and index 9 holds cell 12. The calls
			// below give index 9 to imageTextures3 and index 8 to imageTextures4.
			fileNames[8] = @FilePaths.PritevioDrawingToolsFSE + "/A4TLFSEA10.png";
			fileNames[9] = @FilePaths.PritevioDrawingToolsFSE + "/A4TLFSEA12.png";

			#endregion
			
			Images.TextureImage[] imageTextures1, imageTextures2, imageTextures3, imageTextures4;
			
			#region Retrieve Animation Cells

			// Even indexes (cells 01, 03, 05, 07) go to imageTextures1 and odd indexes (cells 02,
			// 04, 06, 08) go to imageTextures2, so the two moving sequences each get four
			// alternating cells.
			imageTextures1 = AnimationSequence2D.RetrieveAnimationCells(m_HALF_CANVAS_WIDTH, m_HALF_CANVAS_WIDTH,
				new string[]{fileNames[0], fileNames[2], fileNames[4], fileNames[6]});
			
			imageTextures2 = AnimationSequence2D.RetrieveAnimationCells(m_HALF_CANVAS_WIDTH,m_HALF_CANVAS_WIDTH,
				new string[]{fileNames[1], fileNames[3], fileNames[5], fileNames[7]});
			
			imageTextures3 = AnimationSequence2D.RetrieveAnimationCells(m_HALF_CANVAS_WIDTH, m_HALF_CANVAS_WIDTH,
				new string[]{fileNames[9]});
			
			imageTextures4 = AnimationSequence2D.RetrieveAnimationCells(m_HALF_CANVAS_WIDTH, m_HALF_CANVAS_WIDTH,
				new string[]{fileNames[8]});

			#endregion


			#region KeyFrames
			
			AnimationSequence2D.KeyFrame[] moveFrame1 = new AnimationSequence2D.KeyFrame[3];
			// The third argument rises by 320 from -384 to -64 in the first 500, then by 288 to
			// 224 at 1000, where the closing frame passes null textures.
			moveFrame1[0] = new AnimationSequence2D.KeyFrame(imageTextures1,0,-384,256,1,1);
			moveFrame1[1] = new AnimationSequence2D.KeyFrame(imageTextures1, 500, -64, 256,1,1);
			moveFrame1[2] = new AnimationSequence2D.KeyFrame(null, 1000, 224, 256,1,1);

			AnimationSequence2D animationSrc1 = new AnimationSequence2D(this);
			animationSrc1.m_keyFrame.Add(moveFrame1[0]);
			animationSrc1.m_keyFrame.Add(moveFrame1[1]);
			animationSrc1.m_keyFrame.Add(moveFrame1[2]);
			
            World.theWorld.m_childNode.Add(animationSrc1);

			AnimationSequence2D.KeyFrame[] moveFrame2 = new AnimationSequence2D.KeyFrame[3];
			moveFrame2[0] = new AnimationSequence2D.KeyFrame(imageTextures2, 0, 640,256,1,1);
			// The third argument of the second and third key frames comes from m_HALF_CANVAS_WIDTH
			// and m_HALF_CANVAS_HEIGHT rather than from literals, so changing either constant
			// moves this sequence.
			moveFrame2[1] = new AnimationSequence2D.KeyFrame(imageTextures2, 500, m_HALF_CANVAS_WIDTH,256,1,1);
			moveFrame2[2] = new AnimationSequence2D.KeyFrame(null, 1000, m_HALF_CANVAS_HEIGHT,256,1,1);
			
			AnimationSequence2D animationSrc2 = new AnimationSequence2D(this);
			animationSrc2.m_keyFrame.Add(moveFrame2[0]);
			animationSrc2.m_keyFrame.Add(moveFrame2[1]);
			animationSrc2.m_keyFrame.Add(moveFrame2[2]);
            World.theWorld.m_childNode.Add(animationSrc2);

			
			AnimationSequence2D.KeyFrame[] StaticFrame1 = new AnimationSequence2D.KeyFrame[5];
			// A null-texture frame at 0 and the textured frame at 1000 share position 256, 256, so
			// imageTextures3 starts as the two moving sequences end at 1000. Frames 2 and 3 both
			// sit at 1250, with fourth argument 200 and then 256, and the sequence ends at 2250.
			StaticFrame1[0] = new AnimationSequence2D.KeyFrame(null,0, 256,256,1,1);
			StaticFrame1[1] = new AnimationSequence2D.KeyFrame(imageTextures3, 1000, 256, 256,1,1);
			StaticFrame1[2] = new AnimationSequence2D.KeyFrame(imageTextures3, 1250, 256, 200,1,1);
			StaticFrame1[3] = new AnimationSequence2D.KeyFrame(imageTextures3, 1250, 256, 256,1,1);
			StaticFrame1[4] = new AnimationSequence2D.KeyFrame(null, 2250, 256, 256,1,1);
			
			AnimationSequence2D animationStaticSrc1 = new AnimationSequence2D(this);
			animationStaticSrc1.m_keyFrame.Add(StaticFrame1[0]);
			animationStaticSrc1.m_keyFrame.Add(StaticFrame1[1]);
			animationStaticSrc1.m_keyFrame.Add(StaticFrame1[2]);
			animationStaticSrc1.m_keyFrame.Add(StaticFrame1[3]);
			animationStaticSrc1.m_keyFrame.Add(StaticFrame1[4]);
			
            World.theWorld.m_childNode.Add(animationStaticSrc1);
			
			AnimationSequence2D.KeyFrame[] MovingFrame1  = new AnimationSequence2D.KeyFrame[3];
			// The last two arguments are 0.1 here and 4 at 2250, whereas every other key frame in
			// this class uses 1 for the last argument. Position stays at 256, 128, and the frame
			// at 1500 is the only one with cells.
			MovingFrame1[0] = new AnimationSequence2D.KeyFrame(null,0, 256,128,0.1f,0.1f);
			MovingFrame1[1] = new AnimationSequence2D.KeyFrame(imageTextures4, 1500, 256,128,0.1f,0.1f);
			MovingFrame1[2] = new AnimationSequence2D.KeyFrame(null, 2250, 256,128,4,4);
						
			
			AnimationSequence2D animationMovingSrc1 = new AnimationSequence2D(this);
			animationMovingSrc1.m_keyFrame.Add(MovingFrame1[0]);
			animationMovingSrc1.m_keyFrame.Add(MovingFrame1[1]);
			animationMovingSrc1.m_keyFrame.Add(MovingFrame1[2]);
			
			#region Finished event handling
			
			// RemoveAnimation is subscribed on animationMovingSrc1; its last frame at 2250 ties
			// with animationStaticSrc1's as the latest in this effect.
			animationMovingSrc1.Finished+= new AnimationFinishedEventHandler(World.theWorld.RemoveAnimation);

			#endregion



            World.theWorld.m_childNode.Add(animationMovingSrc1);
			#endregion
			 
			//Run the animations
			animationSrc1.StartAnimation();
			animationSrc2.StartAnimation();
			animationStaticSrc1.StartAnimation();
			animationMovingSrc1.StartAnimation();
		}
		
		/// <summary>
		/// Reuses the monkey builder's timing and positions for its three-cell sequences, a static
		/// pair from 0 to 2000 with fourth argument -64 and a moving pair from 2000 to 4000 at 320,
		/// from four files instead of seven. The three-cell imageTextures1 serves both the first
		/// stage and the moving sequence, and the single-cell imageTextures2 serves both permanent
		/// sequences.
		/// </summary>
		private void CreateSneakAnim()
		{
            string[] fileNames = new string[4];
            fileNames[0] = @FilePaths.PritevioDrawingToolsFSE + "/A4TLFSEC01.png";
            fileNames[1] = @FilePaths.PritevioDrawingToolsFSE + "/A4TLFSEC02.png";
            fileNames[2] = @FilePaths.PritevioDrawingToolsFSE + "/A4TLFSEC03.png";
            fileNames[3] = @FilePaths.PritevioDrawingToolsFSE + "/A4TLFSEC04.png";


            Images.TextureImage[] imageTextures1, imageTextures2;

            #region Retrieve Animation Cells

            imageTextures1 = AnimationSequence2D.RetrieveAnimationCells(m_CANVAS_WIDTH, m_HALF_CANVAS_WIDTH,
                new string[] { fileNames[0], fileNames[1], fileNames[2] });

            imageTextures2 = AnimationSequence2D.RetrieveAnimationCells(m_CANVAS_WIDTH, m_HALF_CANVAS_WIDTH,
                new string[] { fileNames[3] });


            #endregion

            AnimationSequence2D.KeyFrame[] staticFrame = new AnimationSequence2D.KeyFrame[5];
            staticFrame[0] = new AnimationSequence2D.KeyFrame(imageTextures1, 0, 640, -64, 1, 1);
            staticFrame[1] = new AnimationSequence2D.KeyFrame(imageTextures1, 500, 320, -64, 1, 1);
            staticFrame[2] = new AnimationSequence2D.KeyFrame(imageTextures1, 1000, 0, -64, 1, 1);
            staticFrame[3] = new AnimationSequence2D.KeyFrame(imageTextures1, 1500, -320, -64, 1, 1);
            staticFrame[4] = new AnimationSequence2D.KeyFrame(null, 2000, -680, -64, 1, 1);


            AnimationSequence2D animationStaticSrc3 = new AnimationSequence2D(this);
            animationStaticSrc3.m_keyFrame.Add(staticFrame[0]);
            animationStaticSrc3.m_keyFrame.Add(staticFrame[1]);
            animationStaticSrc3.m_keyFrame.Add(staticFrame[2]);
            animationStaticSrc3.m_keyFrame.Add(staticFrame[3]);
            animationStaticSrc3.m_keyFrame.Add(staticFrame[4]);

            AnimationSequence2D.KeyFrame[] StaticFrame1 = new AnimationSequence2D.KeyFrame[2];
			// 1090 to -230 spans 1320, the same as the 640 to -680 span of staticFrame over 0 to
			// 2000. Both endpoints are 126 lower than the monkey builder's 1216 and -104.
			StaticFrame1[0] = new AnimationSequence2D.KeyFrame(imageTextures2, 0, 1090, -64, 1, 1);
			StaticFrame1[1] = new AnimationSequence2D.KeyFrame(null, 2000, -230, -64, 1, 1);

            AnimationSequence2D animationStaticSrc1 = new AnimationSequence2D(this);
            animationStaticSrc1.m_keyFrame.Add(StaticFrame1[0]);
            animationStaticSrc1.m_keyFrame.Add(StaticFrame1[1]);
            animationStaticSrc1.m_isRenderPermanent = true;

            World.theWorld.m_childNode.Add(animationStaticSrc1);
            World.theWorld.m_childNode.Add(animationStaticSrc3);



            AnimationSequence2D.KeyFrame[] moveFrame = new AnimationSequence2D.KeyFrame[6];
            // Unlike the monkey builder's moving sequence, every key frame here has fifth argument
            // -1, the same as the single-cell reverse sequence below.
            moveFrame[0] = new AnimationSequence2D.KeyFrame(null, 0, -896, 320, -1, 1);
            moveFrame[1] = new AnimationSequence2D.KeyFrame(imageTextures1, 2000, -896, 320, -1, 1);
            moveFrame[2] = new AnimationSequence2D.KeyFrame(imageTextures1, 2500, -512, 320, -1, 1);
            moveFrame[3] = new AnimationSequence2D.KeyFrame(imageTextures1, 3000, -128, 320, -1, 1);
            moveFrame[4] = new AnimationSequence2D.KeyFrame(imageTextures1, 3500, 256, 320, -1, 1);
            moveFrame[5] = new AnimationSequence2D.KeyFrame(null, 4000, 640, 320, -1, 1);

            AnimationSequence2D animationSrc1 = new AnimationSequence2D(this);
            animationSrc1.m_keyFrame.Add(moveFrame[0]);
            animationSrc1.m_keyFrame.Add(moveFrame[1]);
            animationSrc1.m_keyFrame.Add(moveFrame[2]);
            animationSrc1.m_keyFrame.Add(moveFrame[3]);
            animationSrc1.m_keyFrame.Add(moveFrame[4]);
            animationSrc1.m_keyFrame.Add(moveFrame[5]);

            // Finished is attached to animationSrc1, whose last frame at 4000 ties with
            // animationReverseSrc1's as the latest in this effect.
            animationSrc1.Finished += new AnimationFinishedEventHandler(World.theWorld.RemoveAnimation);

            AnimationSequence2D.KeyFrame[] RMoveFrame1 = new AnimationSequence2D.KeyFrame[3];
            // -1346 to 190 spans 1536, the same as the -896 to 640 span of animationSrc1. Both
            // endpoints are 126 above the monkey builder's -1472 and 64.
            RMoveFrame1[0] = new AnimationSequence2D.KeyFrame(null, 0, -1346, 320, -1, 1);
            RMoveFrame1[1] = new AnimationSequence2D.KeyFrame(imageTextures2, 2000, -1346, 320, -1, 1);
            RMoveFrame1[2] = new AnimationSequence2D.KeyFrame(null, 4000, 190, 320, -1, 1);

            AnimationSequence2D animationReverseSrc1 = new AnimationSequence2D(this);
            animationReverseSrc1.m_keyFrame.Add(RMoveFrame1[0]);
            animationReverseSrc1.m_keyFrame.Add(RMoveFrame1[1]);
            animationReverseSrc1.m_keyFrame.Add(RMoveFrame1[2]);
            animationReverseSrc1.m_isRenderPermanent = true;

            // As in the other builders, the permanent sequence is added before its partner, and
            // every sequence is in the world list before StartAnimation runs below.
            World.theWorld.m_childNode.Add(animationReverseSrc1);
            World.theWorld.m_childNode.Add(animationSrc1);


            //Run the animations
            animationStaticSrc1.StartAnimation();
            animationStaticSrc3.StartAnimation();

            animationReverseSrc1.StartAnimation();
            animationSrc1.StartAnimation();
		}
	}
}
