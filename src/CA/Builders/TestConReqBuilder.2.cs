using System.Collections.Generic;
using RAConnection.CA.TestCon;
using RAConnection.Exceptions;

namespace RAConnection.CA.Builders
{
    /// <summary>
    /// Fluent builder for a connection test listing the systems to test.
    /// </summary>
    public class TestConReqBuilder
    {
        private List<string> _testedSystems;

        public TestConReqBuilder()
        {
        }

        /// <summary>
        /// Sestavní objek TestConReq na základě nastavených paramatrů TestedSystems je povinný min. jeden prvek
        /// </summary>
        /// <returns></returns>
        /// <exception cref="RaReqBadDataEx">Pokud není alespoň 1 testedSystem</exception>
        public TestConReq Build()
        {
            // Only an empty list is rejected; null or empty entries added through AddTestedSystem
            // are kept and sent as they are.
            if (_testedSystems == null || _testedSystems.Count <= 0)
            {
                throw new RaReqBadDataEx("TestedSystems are required");
            }
            
            var generatedTestConReq = new TestConReq()
            {
                TestedSystems = _testedSystems
            };


            return generatedTestConReq;
        }

        /// <summary>
        /// Přidá testovaný systém do listu _testedSystems
        /// </summary>
        /// <param name="system"></param>
        /// <returns></returns>
        public TestConReqBuilder AddTestedSystem(string system)
        {
            // The list is created on first add, so a builder with no calls yields a null list,
            // which Build rejects.
            if (_testedSystems == null)
            {
                _testedSystems = new List<string>();
            }

            // Duplicates are not filtered; adding the same system twice sends it twice.
            _testedSystems.Add(system);

            return this;
        }
    }
}
