/*
 * What the plug-in's forms share: the forms to translate, and a debug line to the console.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Obsalin
{
    public static class App
    {
        public static readonly List<Form> TranslateForms = new List<Form>();

        public static void Debug(string message, string tag)
        {
            Console.WriteLine(tag + " " + message);
        }
    }
}
