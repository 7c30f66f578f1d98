/*
 * Holds plain data structs filled from DeviceAdapter objects, plus the part of CInMotionService
 * that loads tolerance limits and service positions from XML files into static fields shared by
 * every instance. readTolerancesFromXml replaces TOL from tolerances.xml and reports failure by
 * returning false. createNewTolerancesFile instead loads built-in defaults into TOL and writes
 * them to that file. readPositionsFromXml replaces POS from servicepositions.xml, or on failure
 * patches a few POS fields with hard-coded fallbacks and writes no file. The getters hand out
 * whatever TOL and POS currently hold, so their results depend on which loaders ran before.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;

using DeviceAdapter;

namespace inMotionService
{
    /// <summary>
    /// Each int voltage field has a matching bool _success field, so every reading carries its own
    /// pass flag next to the overall success and error fields.
    /// </summary>
    public struct InMotionPumpResults
    {
        public bool        success;
        public InMotionError error;

        public bool        pumpAPresent;
        public bool        pumpBPresent;

        public int         voltageA0;
        public bool        voltageA0_success;
        public int         voltageA50;
        public bool        voltageA50_success;
        public int         voltageA100;
        public bool        voltageA100_success;

        public int         voltageB0;
        public bool        voltageB0_success;
        public int         voltageB100;
        public bool        voltageB100_success;

        public bool        oneWire;

        public int         voltageSPR0;
        public bool        voltageSPR0_success;
        public int         voltageSPR50;
        public bool        voltageSPR50_success;
        public int         voltageSPR100;
        public bool        voltageSPR100_success;

        /// <summary>
        /// The bool argument is ignored; it only allows a constructor with explicit start values.
        /// Here all success flags and oneWire start true, while default(InMotionPumpResults) would
        /// leave every flag false.
        /// </summary>
        public InMotionPumpResults( bool val )
        {
            success               = true;
            error                 = new InMotionError();
            pumpAPresent          = false;
            pumpBPresent          = false;

            voltageA0             = 0;
            voltageA0_success     = true;
            voltageA50            = 0;
            voltageA50_success    = true;
            voltageA100           = 0;
            voltageA100_success   = true;

            voltageB0             = 0;
            voltageB0_success     = true;
            voltageB100           = 0;
            voltageB100_success   = true;

            oneWire               = true;

            voltageSPR0           = 0;
            voltageSPR0_success   = true;
            voltageSPR50          = 0;
            voltageSPR50_success  = true;
            voltageSPR100         = 0;
            voltageSPR100_success = true;
        }
    }

    public struct InMotionRackType
    {
        public string                     uid;
        public EModernTimes_RackType      type;
        public EModernTimes_RackFamily    family;
        public EModernTimes_RackValid     valid;
        public int                        nrOfBeakers;
        public int                        nrOfReachableBeakers;
        public int                        nrOfRows;
        public uint                       beakerVolume;
        public uint                       beakerHeight;
        public int                        nrOfBeakersRfid;
        public int                        nrOfBeakersBarcode;
        public EModernTimes_RackDataStatus rackDataStatus;

        /// <summary>
        /// Explicit enum casts keep the adapter's numeric values. An out-of-range number yields an
        /// undefined enum value rather than an exception.
        /// </summary>
        public InMotionRackType( ModernTimesRackType type, ModernTimesRackInfo info )
        {
            uid                  = type.m_uid;
            this.type            = (EModernTimes_RackType)type.m_type;
            family               = (EModernTimes_RackFamily)type.m_family;
            valid                = (EModernTimes_RackValid)type.m_valid;
            nrOfBeakers          = info.m_numberOfBeakers;
            nrOfReachableBeakers = info.m_numberOfReachableBeakers;
            nrOfRows             = info.m_numberOfRows;
            beakerVolume         = info.m_beakerVolume;
            beakerHeight         = info.m_beakerHeight;
            nrOfBeakersRfid      = info.m_nNumberOfBeakersForRFID;
            nrOfBeakersBarcode   = info.m_nNumberOfBeakersForBarcode;
            rackDataStatus       = (EModernTimes_RackDataStatus)info.m_eRackDataStatus;
        }
    }

    public struct InMotionTowerType
    {
        public bool towerAvailable;
        public EModernTimes_TowerType towerType;
        public EModernTimes_TowerOrientation towerOrientation;

        /// <summary>
        /// Copies the adapter's tower info the same way, casting numbers straight to the service
        /// enums.
        /// </summary>
        public InMotionTowerType( ModernTimesTowerTypeInfo type )
        {
            towerAvailable   = type.m_bTowerAvailable;
            towerType        = (EModernTimes_TowerType)type.m_towerType;
            towerOrientation = (EModernTimes_TowerOrientation)type.m_towerOrientation;
        }
    }

    public partial class CInMotionService
    {
        static uint lifeSignCounter = 0;
        /// <summary>
        /// Static, so all CInMotionService instances share one tolerance set and one position set.
        /// Until a loader runs, these hold whatever the parameterless constructors give.
        /// </summary>
        static InMotionTolerances TOL = new InMotionTolerances();
        static InMotionPositions  POS = new InMotionPositions();

        /// <summary>
        /// The file name is relative, so it is resolved against the process's current directory.
        /// TOL is only reassigned after a complete deserialize. On any exception, such as a missing
        /// file, malformed XML or a layout mismatch, TOL keeps its previous contents and the method
        /// returns false.
        /// </summary>
        private bool readTolerancesFromXml()
        {
            bool result = true;
            XmlReader reader = null;
            try
            {
                // The serializer is built from TOL's runtime type, so the XML must match
                // InMotionTolerances' serializable members.
                XmlSerializer serializer = new XmlSerializer(TOL.GetType());
                reader = XmlReader.Create("tolerances.xml");
                TOL = (InMotionTolerances)serializer.Deserialize(reader);
                reader.Close();
            }
            catch (Exception ex)
            {
                string msg = ex.Message;
                if (reader != null)
                {
                    reader.Close();
                }
                result = false;
            }
            return result;
        }

        /// <summary>
        /// loadDefaultTolerances runs before the write. If creating or writing the file throws, TOL
        /// already holds the defaults, and the exception reaches the caller.
        /// </summary>
        private void createNewTolerancesFile()
        {
            loadDefaultTolerances();
            XmlSerializer serializer = new XmlSerializer(TOL.GetType());
            // StreamWriter creates tolerances.xml or truncates an existing one.
            StreamWriter writer = new StreamWriter("tolerances.xml");
            serializer.Serialize(writer, TOL);
            writer.Close();
        }

        /// <summary>
        /// Sets only the fields listed here, as min/max pairs. Several bands are a nominal value
        /// ±10%; for example 9200 × 0.9 = 8280 and 9200 × 1.1 = 10120 give stirrer50_min and
        /// stirrer50_max.
        /// </summary>
        private void loadDefaultTolerances()
        {
            TOL.stirrer0_min          =     0;
            TOL.stirrer0_max          =  2500;
            TOL.stirrer50_min         =  8280;
            TOL.stirrer50_max         = 10120;
            TOL.stirrer100_min        = 16560;
            TOL.stirrer100_max        = 20240;
            TOL.pumpa0_min            =     0;
            TOL.pumpa0_max            =  2500;
            TOL.pumpa50_min           = 12510;
            TOL.pumpa50_max           = 15290;
            TOL.pumpa100_min          = 21600;
            TOL.pumpa100_max          = 25000;
            TOL.pumpb0_min            =     0;
            TOL.pumpb0_max            =  2500;
            TOL.pumpb100_min          = 21600;
            TOL.pumpb100_max          = 25000;


        TOL.pumpspr0_min = 1360; 
        TOL.pumpspr0_max = 1670;
        TOL.pumpspr50_min = 4660;
        TOL.pumpspr50_max = 5700;
        TOL.pumpspr100_min =7740 ;
        TOL.pumpspr100_max =9460;
		
            TOL.supplyVoltage_min     = 23000;
            TOL.supplyVoltage_max     = 25000;
            TOL.supplyCurrent_min     =     0;
            TOL.supplyCurrent_max     =  1000;
              TOL.coverUpHm_min=10000;
              TOL.coverUpHm_max=14000;
            TOL.coverUpEm_min         = 22000;
            TOL.coverUpEm_max         = 25000;
            TOL.coverUpOff_min        =     0; 
            TOL.coverUpOff_max        =  2500; 
            TOL.maxRackAdjustment     =   100;
            TOL.maxTowerAdjustment    =   200;
            TOL.maxArmAdjustment      =   400;
            TOL.maxTemperatureDeviation = 2;
            TOL.maxGasFlowDeviation   =   5;
            TOL.maxRotationAdjustment =  200;

        }

        /// <summary>
        /// Returns nothing, so callers cannot tell whether the file was read.
        /// </summary>
        private void readPositionsFromXml()
        {
            XmlReader reader = null;
            try
            {
                XmlSerializer serializer = new XmlSerializer(POS.GetType());
                reader = XmlReader.Create("servicepositions.xml");
                POS = (InMotionPositions)serializer.Deserialize(reader);
                reader.Close();
            }
            catch (Exception ex)
            {
                // The fallback overwrites just these five fields. Every other POS member keeps the
                // value it had before the failed read.
                string msg = ex.Message;
                POS.armMax      = 10500;
                POS.towerBlock  = 14503;
                POS.rackZero    =   178;
                POS.moveTowerUpBeforeRackDrive = 200;
                POS.rackZero250 =    72;
                if (reader != null)
                {
                    reader.Close();
                }
            }
        }

        /// <summary>
        /// Returns TOL as last assigned: deserialized, defaulted or freshly constructed, depending
        /// on which of the methods above ran.
        /// </summary>
        public InMotionTolerances getTolerances()
        {
            return TOL;
        }

        /// <summary>
        /// Returns POS as last loaded or patched by readPositionsFromXml.
        /// </summary>
        public InMotionPositions getPositions()
        {
            return POS;
        }

    }
}
