using System;

namespace DorreNex.Logic.Handlers
{
    class csLogger
    {
        /// <summary>
        /// Tells the user. The program runs from typed commands, so the message goes to the console
        /// (a message box would wait for a click).
        /// </summary>
        internal static void showMB(string message)
        {
            Console.WriteLine(message);
        }
    }
}
