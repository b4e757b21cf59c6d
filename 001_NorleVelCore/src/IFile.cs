/*
 * File-system contract of four path-based operations: delete, existence check, create and move.
 */
using System.Xml.XPath;
using NorleVel.Core.DeviceAdapter;

namespace NorleVel.Core
{
    public interface IFile
    {
        void Delete(string path);

        bool Exists(string path);

        void Create(string path);

        void Move(string source, string target);
    }
}
