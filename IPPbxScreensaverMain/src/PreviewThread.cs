/*
 * Draws an embedded animated GIF centered in a preview window given by its handle, redrawing each
 * time the animator reports a new frame. Run waits while the window exists but is hidden, loads
 * the image and reads the client rectangle once. It then loops while the window stays visible:
 * start the animation once, block on the event set by the frame-changed callback, advance the
 * frame and draw. That event links the animator's callback to the drawing loop. Errors are traced,
 * and the application exits when Run ends.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Diagnostics;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace IPPbxScreensaverMain
{
	public class PreviewThread
	{
		private nint parentWindow;
		private bool currentlyAnimating;
		/// <summary>
		/// Auto-reset, so each frame-changed signal releases exactly one wait in Run.
		/// </summary>
		private AutoResetEvent animateTrigger;
		
		[DllImport("user32.dll")]
		private static extern bool IsWindow(nint hWnd);
		
		[DllImport("user32.dll")]
		private static extern bool IsWindowVisible(nint hWnd);
		
		[DllImport("user32.dll")]
		private static extern bool GetClientRect(nint hWnd, ref RECT rect);
		
		public PreviewThread()
		{
			currentlyAnimating = false;
			animateTrigger = new AutoResetEvent(false);
		}
		
		public PreviewThread( nint Parent)
		{
			currentlyAnimating = false;
			animateTrigger = new AutoResetEvent(false);
			this.parentWindow = Parent;
		}
		
		public void AnimateImage( Image animatedImage)
		{
			// The draw loop calls this every pass, so this flag registers the frame handler only
			// once.
			if(!currentlyAnimating)
			{
				ImageAnimator.Animate(animatedImage, new EventHandler(this.OnFrameChanged));
				currentlyAnimating = true;
			}
		}
		
		private void OnFrameChanged( object o, EventArgs e)
		{
			animateTrigger.Set();
		}
		
		
		public void Run()
		{
			try
			{	
		
		
				// Polls every 50 ms until the window is shown or destroyed.
				while( IsWindow(parentWindow) && !IsWindowVisible(parentWindow) ) 
				{
					Thread.Sleep(50);
				}

				// if our preview window is no longer there, exit
				if( !IsWindow(parentWindow) )
				{
				    Application.Exit();
				}

				Bitmap animatedImage = null;
				try 
				{
					animatedImage = new Bitmap( typeof(IPPbxScreenSaverForm), "ring.gif");
				}
				catch (Exception exPicture) 
				{
					Trace.WriteLine(exPicture.ToString());
				}
				
				RECT frame = new RECT();

				
				if( animatedImage!= null && GetClientRect( parentWindow, ref frame) )
				{
					while( IsWindow(parentWindow) && IsWindowVisible(parentWindow) )
					{
						// Try to create the Graphics class
						using (Graphics g = Graphics.FromHwnd(parentWindow))
						{
							if( g != null )
							{
								AnimateImage(animatedImage);
						
								// Blocks with no timeout until the next frame signal, so a window
								// closed meanwhile is only noticed after that signal.
								if( animateTrigger.WaitOne() )
								{
									if( !IsWindow(parentWindow))
										break;

									ImageAnimator.UpdateFrames();
												
									// Center our image in the preview area
									GraphicsUnit pgu = g.PageUnit;
									RectangleF bounds = animatedImage.GetBounds(ref pgu);
									// With a client rectangle of 0,0,152,112 and a 32x32 image,
									// the center is (76,56) and the offset moves the draw point to
									// (60,40).
									Point p = new Point( (frame.Right-frame.Left)/2,(frame.Bottom-frame.Top)/2 );
									p.Offset(- Convert.ToInt32(bounds.Width)/2, -Convert.ToInt32(bounds.Height)/2);
											
									g.DrawImage(animatedImage,p);
								}
					
							}
						}
					}
						
				}
				
			}
			catch( Exception ex )
			{
				Trace.WriteLine(ex.ToString());
			}
			
			Application.Exit();
			return;
		}
		
		
		/// <summary>
		/// Filled by GetClientRect, which writes the four fields in the order left, top, right,
		/// bottom.
		/// </summary>
		private struct RECT
		{
			public int left, top, right, bottom;
			public int Left { get { return left; } }
			public int Top { get { return top; } }
			public int Right { get { return right; } }
			public int Bottom { get { return bottom; } }
			public int Width { get { return right - left; } }
			public int Height { get { return bottom - top; } }
		}
	}
}
