// Stand-in for the Mind CRM's client library (Galralia.Mind), which cannot be had here.
// It holds only the members that TaltaLio.MindConnection calls. Its cases come from a plain
// text file, one "caseNumber;customerId" a line, whose path the environment variable
// GALRALIA_MIND_CASES gives.
using System;
using System.Collections.Generic;
using System.IO;

namespace Galralia.Mind
{
    public interface ICase
    {
        long CustomerId { get; }
    }

    public interface ICaseService
    {
        ICase GetItem(int caseNumber);
    }

    public class Client
    {
        private const string CasesFileVariable = "GALRALIA_MIND_CASES";

        private readonly string _casesFile;

        private Client(string casesFile)
        {
            _casesFile = casesFile;
        }

        public static Client Create()
        {
            return new Client(Environment.GetEnvironmentVariable(CasesFileVariable));
        }

        public T GetService<T>()
        {
            return (T)(object)new CaseService(_casesFile);
        }

        private class Case : ICase
        {
            public long CustomerId { get; set; }
        }

        private class CaseService : ICaseService
        {
            private readonly Dictionary<int, long> _cases = new Dictionary<int, long>();

            public CaseService(string casesFile)
            {
                if (string.IsNullOrEmpty(casesFile) || !File.Exists(casesFile))
                {
                    return;
                }
                foreach (string line in File.ReadAllLines(casesFile))
                {
                    string[] fields = line.Split(';');
                    if (fields.Length == 2)
                    {
                        _cases[int.Parse(fields[0].Trim())] = long.Parse(fields[1].Trim());
                    }
                }
            }

            public ICase GetItem(int caseNumber)
            {
                long customerId;
                if (!_cases.TryGetValue(caseNumber, out customerId))
                {
                    throw new KeyNotFoundException("Case " + caseNumber + " not found");
                }
                return new Case { CustomerId = customerId };
            }
        }
    }
}
