namespace PRIRONOR.Lars.Usp41Certificate
{
    using System.Xml.Serialization;
    using System.Collections;
    using System.Collections.Generic;
    using System;
    using System.Xml;
    using PRIRONOR.DevicePackage.Kernel;
    using PRIRONOR.DevicePackage;
    using System.IO;

    //---------------------------------------------------------------------------------------------
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class LinearityTestConfig
    {
        private static object syncLock = new object();
        private static LinearityTestConfig instance = null;

        private LinTestConfigBase linTestConfigField;

        public static LinearityTestConfig Instance
        {
            get
            {
                lock (syncLock)
                {
                    if (instance == null)
                    {
                        instance = new LinearityTestConfig();
                    }
                }
                return instance;
            }
        }

        private LinearityTestConfig()
        {
            LinTestConfig = new LinTestConfigBase();
        }

        public bool WriteXmlFile(string fileName)
        {
            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(LinearityTestConfig));
                using (TextWriter textWriter = new StreamWriter(fileName))
                {
                    serializer.Serialize(textWriter, this);
                }
                return true;
            }
            catch { return false; }
        }

        public bool ReadXmlFile(string fileName)
        {
            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(LinearityTestConfig));
                LinearityTestConfig config;
                using (FileStream fs = new FileStream(fileName, FileMode.Open))
                {
                    config = (LinearityTestConfig)serializer.Deserialize(fs);
                    fs.Close();
                }
                LinTestConfig = config.LinTestConfig;
                return true;
            }
            catch { return false; }
        }

        public bool LoadTestPoints(string snr, string balanceType, List<Double> testPoints, int count)
        {
            TestPerformedBase testPerformedBase = null;
            if (LinTestConfig.TestsPerformed == null) return false;
            foreach (TestPerformedBase testPerformed in LinTestConfig.TestsPerformed)
            {
                if (testPerformed.BalanceType == balanceType && testPerformed.TestLoadCount == count)
                {
                    testPerformedBase = testPerformed;
                    break;
                }
            }

            if (testPerformedBase != null && testPerformedBase.TestLoadCount == count)
            {
                testPoints.Clear();
                foreach (TestLoadValueBase loadValue in testPerformedBase.TestLoadValue)
                {
                    testPoints.Add(Double.Parse(loadValue.TestLoadValueInput, PRIRONOR.DevicePackage.Kernel.Utilities.NumberFormat));
                }
                return true;
            }
            return false;
        }

        public void SaveTestPoints(string snr, string balanceType, ArrayList testPoints)
        {
            TestPerformedBase testPerformedBase = null;
            if (LinTestConfig.TestsPerformed != null)
            {
                foreach (TestPerformedBase testPerformed in LinTestConfig.TestsPerformed)
                {
                    if (testPerformed.BalanceType == balanceType && testPerformed.TestLoadCount == testPoints.Count)
                    {
                        testPerformedBase = testPerformed;
                        break;
                    }
                }
            }

            if (testPerformedBase == null)
            {
                testPerformedBase = new TestPerformedBase();
                testPerformedBase.BalanceSnr = snr;
                testPerformedBase.BalanceType = balanceType;
                List<TestPerformedBase> listTestsPerf = new List<TestPerformedBase>();
                if (LinTestConfig.TestsPerformed != null)
                    listTestsPerf.AddRange(LinTestConfig.TestsPerformed);
                listTestsPerf.Add(testPerformedBase);
                LinTestConfig.TestsPerformed = listTestsPerf.ToArray();
            }

            if (testPerformedBase != null)
            {
                List<TestLoadValueBase> loadValues = new List<TestLoadValueBase>();
                Int32 i = 1;
                foreach (Object testPoint in testPoints)
                {
                    TestLoadValueBase loadValue = new TestLoadValueBase();
                    loadValue.Index = i++;
                    loadValue.TestLoadValueInput = testPoint.ToString();
                    loadValues.Add(loadValue);
                }
                testPerformedBase.TestLoadValue = loadValues.ToArray();
                testPerformedBase.TestLoadCount = loadValues.Count;
            }
        }

        /// <remarks/>
        public LinTestConfigBase LinTestConfig
        {
            get
            {
                return this.linTestConfigField;
            }
            set
            {
                this.linTestConfigField = value;
            }
        }
    }

    //--------------------------------------------------------------------------------------------
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute("LinTestConfig", Namespace = "", IsNullable = false)]
    public class LinTestConfigBase
    {

        private TestPerformedBase[] testsPerformedField;

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("TestPerformed", IsNullable = false)]
        public TestPerformedBase[] TestsPerformed
        {
            get
            {
                return this.testsPerformedField;
            }
            set
            {
                this.testsPerformedField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute("TestPerformed", Namespace = "", IsNullable = false)]
    public class TestPerformedBase
    {

        private string balanceSnrField;

        private string balanceTypeField;

        private int testLoadCountField;

        private TestLoadValueBase[] testLoadValueField;

        /// <remarks/>
        public string BalanceSnr
        {
            get
            {
                return this.balanceSnrField;
            }
            set
            {
                this.balanceSnrField = value;
            }
        }

        /// <remarks/>
        public string BalanceType
        {
            get
            {
                return this.balanceTypeField;
            }
            set
            {
                this.balanceTypeField = value;
            }
        }

        /// <remarks/>
        public int TestLoadCount
        {
            get
            {
                return this.testLoadCountField;
            }
            set
            {
                this.testLoadCountField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("TestLoadValue")]
        public TestLoadValueBase[] TestLoadValue
        {
            get
            {
                return this.testLoadValueField;
            }
            set
            {
                this.testLoadValueField = value;
            }
        }
    }

    //--------------------------------------------------------------------------------------------
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute("TestLoadValue", Namespace = "", IsNullable = false)]
    public class TestLoadValueBase
    {

        private int indexField;

        private string testLoadValueInputField;

        /// <remarks/>
        public int Index
        {
            get
            {
                return this.indexField;
            }
            set
            {
                this.indexField = value;
            }
        }

        /// <remarks/>
        public string TestLoadValueInput
        {
            get
            {
                return this.testLoadValueInputField;
            }
            set
            {
                this.testLoadValueInputField = value;
            }
        }
    }


    //---------------------------------------------------------------------------------------------
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute("TestsPerformed", Namespace = "", IsNullable = false)]
    public class TestsPerformedBase
    {

        private TestPerformedBase[] testPerformedField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("TestPerformed")]
        public TestPerformedBase[] TestPerformed
        {
            get
            {
                return this.testPerformedField;
            }
            set
            {
                this.testPerformedField = value;
            }
        }
    }

}
