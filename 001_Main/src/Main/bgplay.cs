/*
 * Starts audio playback on an STA thread, which WPF requires, only when the command line is
 * non-empty.
 */
using System;
using Microsoft.VisualBasic;

namespace bgPlayer
{
    public class main
    {
        [STAThread]
        public static void Main()
        {
            if (Interaction.Command().Length > 0)
            {
                Audio sound = new Audio();
                sound.Play();
            }
        }
    }
}
