/*
 * Plays one media file named by the process command line, then shuts the WPF application down.
 * Play resolves the file through getFilename, starts a manually controlled MediaElement and then
 * blocks in the application's Run loop. The MediaEnded and MediaFailed handlers, attached by the
 * media property setter, call exitProc to end that loop, so media must be assigned through the
 * property before Play runs.
 */
using System;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Linq;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Controls;

namespace bgPlayer
{
    public class Audio
    {
        public Audio()
        {
            // Assigning through the property rather than the field attaches the end and failure
            // handlers.
            media = new MediaElement();
            app = new Application();
            // Manual behavior means playback starts only when Play is called explicitly on the
            // element.
            media.LoadedBehavior = MediaState.Manual;
            media.UnloadedBehavior = MediaState.Manual;
        }

        [AccessedThroughProperty("media")]
        System.Windows.Controls.MediaElement _media;
        System.Windows.Controls.MediaElement media
        {
            get
            {
                return _media;
            }

            // Detaches both handlers from any previous element before attaching them to the new
            // one, so a replaced element can no longer end the application; assigning null only
            // detaches.
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                System.Windows.RoutedEventHandler MediaEndedEventHandler = media_MediaEnded;
                EventHandler<System.Windows.ExceptionRoutedEventArgs> MediaFailedEventHandler = media_MediaFailed;
                if (_media != null)
                {
                    _media.MediaEnded -= MediaEndedEventHandler;
                    _media.MediaFailed -= MediaFailedEventHandler;
                }

                _media = value;
                if (_media != null)
                {
                    _media.MediaEnded += MediaEndedEventHandler;
                    _media.MediaFailed += MediaFailedEventHandler;
                }
            }
        }


        Application app;

        // the media filename extracted from command-line args
        object getFilename()
        {
            object getFilename;
            // A rooted command line is used as the path unchanged; otherwise it is a base name
            // searched with any extension in the executable's folder, so "song" can match
            // "song.mp3".
            if (Path.IsPathRooted(Interaction.Command()))
            {
                getFilename = Interaction.Command();
            }
            else
            {
                string DirName = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                if (!DirName.EndsWith(Conversions.ToString(Path.DirectorySeparatorChar)))
                {
                    DirName += Conversions.ToString(Path.DirectorySeparatorChar);
                }
                string[] Matches = Directory.GetFiles(DirName, Interaction.Command() + ".*");
                if (Matches.Length > 0)
                {
                    // The first match returned wins, and no match yields null.
                    getFilename = Matches[0];
                }
                else
                {
                    getFilename = null;
                }
            }
            return getFilename;
        }

        // media processing
        public void Play()
        {
            if (Interaction.Command().Length == 0)
            {
                // terminate
                exitProc();
            }
            string filename = Conversions.ToString(getFilename());
            // A null name means nothing was found, so playback is skipped.
            if (!Information.IsNothing(filename))
            {
                // Any exception from building the Uri, playing or running the loop ends up here,
                // and the method falls through to exitProc.
                try
                {
                    media.Source = new Uri(filename);

                    media.Play();
                    // run until Ended or Failed event
                    app.Run();
                }
                catch (Exception ex)
                {
                }
            }
            exitProc();
        }

        // terminate playing when media ended
        void media_MediaEnded(object sender, System.Windows.RoutedEventArgs e)
        {
            exitProc();
        }

        // terminate playback when media failed
        void media_MediaFailed(object sender, System.Windows.ExceptionRoutedEventArgs e)
        {
            exitProc();
        }

        void exitProc()
        {
            app.Shutdown();
        }
    }
}
