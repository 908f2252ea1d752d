/*
 * Describes one entry of an attached-files list, which is either a stored file or a web link, with
 * its database id, display data and, once read, its bytes. An Id of 0 marks an entry not yet
 * stored, and the editor's Save turns each such entry into a new row.
 */
using System;
using System.Windows;
using System.IO;
using BelleLor;

namespace BelviRo
{
    public class FileElement
    {
        public enum FileObjectType
        {
            NA,

            /// <summary>
            /// Дело
            /// </summary>
            Case,

            /// <summary>
            /// Инстанция
            /// </summary>
            Instance,

            /// <summary>
            /// Исковое заявление
            /// </summary>
            Claim,

            /// <summary>
            /// Хронология дела
            /// </summary>
            Chronology,

            /// <summary>
            /// Исходящая задача
            /// </summary>
            TaskOutgoing,

            /// <summary>
            /// Проверка
            /// </summary>
            Inspection,

            /// <summary>
            /// ИП (Исполнит. производство)
            /// </summary>
            Executory
        }


        public FileElement(Int64 id)
        {
            Id = id;
        }

        public Int64 Id { get; private set; }
        public string FullFileName { get; set; }
        /// <summary>
        /// Gives only the last path segment, or null when the name is blank. For example,
        /// C:\docs\a.pdf gives a.pdf.
        /// </summary>
        public string FileName { get { return !String.IsNullOrWhiteSpace(FullFileName) ? Path.GetFileName(FullFileName) : null; } }
        public String Description { get; set; }

        public String FieldIdentifier { get; set; }

        public bool IsWebLink { get; set; }
        public String WebUrl { get; set; }

        /// <summary>
        /// Data can be set only through this method and never to null; links keep Data null.
        /// </summary>
        public void SetData(byte[] data)
        {
            if (data == null) throw new ArgumentNullException("data is null");

            Data = data;
        }

        public byte[] Data { get; private set; }
    }
}
