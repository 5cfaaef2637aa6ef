/*
 * Keeps the models of one file in the order AddModel received them, and only code inside the
 * assembly can add one. Clear calls Clear on every model before emptying the list, so a model
 * still held elsewhere is cleared as well.
 */
using System.Collections.Generic;

namespace Autodesk.CVE.Data.GenIO
{
    /// <summary>The models found in a GENIO file.</summary>
    public class GenioData
    {
        private readonly List<GenioModel> _models = new();

        public int ModelCount => _models.Count;
        public GenioModel this[int index] => _models[index];

        internal void AddModel(GenioModel model)
        {
            _models.Add(model);
        }

        public void Clear()
        {
            foreach (GenioModel model in _models)
            {
                model.Clear();
            }
            _models.Clear();
        }
    }
}
