/*
 * Collects the names of systems to test and builds a TestConReq; Build throws RaReqBadDataEx until
 * at least one system has been added.
 */
using System.Collections.Generic;
using RAConnection.CA.TestCon;
using RAConnection.Exceptions;

namespace RAConnection.CA.Builders
{
    public class TestConReqBuilder
    {

        /// <summary>
        /// Created by the first AddTestedSystem call and handed to the built request by reference,
        /// so systems added after Build also appear in that request.
        /// </summary>
        private List<string> _testedSystems;

        public TestConReqBuilder()
        {
        }

        public TestConReq Build()
        {
            if (_testedSystems == null || _testedSystems.Count <= 0)
            {
                throw new RaReqBadDataEx("TestedSystems are required");
            }
            return new TestConReq
            {
                TestedSystems = _testedSystems
            };
        }

        public TestConReqBuilder AddTestedSystem(string system)
        {
            if (_testedSystems == null)
            {
                _testedSystems = new List<string>();
            }
            _testedSystems.Add(system);
            return this;
        }
    }
}
