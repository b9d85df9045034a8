// Stand-in for Unity's WWWForm: keeps the fields and files added, for the service stand-in that receives it.
using System.Collections.Generic;

namespace UnityEngine
{
    public class WWWForm
    {
        public readonly Dictionary<string, string> Campos = new Dictionary<string, string>();
        // Field name -> (file name, bytes).
        public readonly Dictionary<string, KeyValuePair<string, byte[]>> Archivos = new Dictionary<string, KeyValuePair<string, byte[]>>();

        public void AddField(string fieldName, string value) { Campos[fieldName] = value; }

        public void AddBinaryData(string fieldName, byte[] contents, string fileName)
        {
            Archivos[fieldName] = new KeyValuePair<string, byte[]>(fileName, contents);
        }
    }
}
