/*
 * Reads a text file's lines, finds the first line containing a pattern regardless of case,
 * replaces that line or inserts a new one after it, then writes all lines back to the same file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using System.IO;

namespace FileStringReplacer
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            bool insertMode = false;

            // Expected order: file path, mode, pattern, replacement text.
            if(args.Length != 4)
            {
                MessageBox.Show("This program should be run with 4 command line parameters: filename, mode(insert/replace), string pattern to replace, replacement string. Remember to use \" on the parameters if they contain any spaces");
                return;
            }

            // A missing file ends the program without any message.
            if (!File.Exists(args[0]))
            {
                return;
            }

            // Any other mode value falls back to replacing the line.
            if(args[1].ToLower() == "insert")
            {
                insertMode = true;
            }

            List<string> contents = new List<string>();


            try
            {
                contents.AddRange(File.ReadAllLines(args[0]));
            }
            catch(Exception ex)
            {
                MessageBox.Show("Error occured while trying to read file\n\n" + ex.ToString());
                return;
            }


            for (int i = 0; i < contents.Count; i++)
            {
                // Both sides are lowercased, so pattern "abc" matches a line containing "ABC".
                if(contents[i].ToLower().Contains(args[2].ToLower()))
                {
                    if(insertMode)
                    {
                        // The matched line stays and args[3] goes directly below it.
                        contents.Insert(i+1, args[3]);
                        i++;
                    }
                    else
                    {
                        contents[i] = args[3];
                    }
                    // Only the first matching line is changed.
                    break;
                }
            }

            try
            {
                // The file is rewritten even when no line matched.
                File.WriteAllLines(args[0], contents.ToArray());
            }
            catch(Exception ex)
            {
                MessageBox.Show("Error occured while trying to write file\n\n" + ex.ToString());
            }
            
        }
    }
}
