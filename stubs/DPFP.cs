// Stand-in for the DigitalPersona fingerprint SDK (DPFP, DPFP.Capture, DPFP.Processing), a device
// these machines don't have: once capture starts, the reader delivers a fresh sample about every
// second on its own thread until capture stops. Only the members the enrollment form calls.
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Threading;

namespace DPFP
{
    public class Sample
    {
        internal readonly byte[] Datos;

        internal Sample(byte[] datos)
        {
            Datos = datos;
        }
    }

    public class FeatureSet
    {
        internal byte[] Datos;
    }

    public class Template
    {
        internal byte[] Datos;

        public void Serialize(ref byte[] bytes)
        {
            bytes = (byte[])Datos.Clone();
        }
    }
}

namespace DPFP.Capture
{
    public enum CaptureFeedback
    {
        None,
        Good
    }

    public interface EventHandler
    {
        void OnComplete(object Capture, string ReaderSerialNumber, Sample Sample);
    }

    public class Capture
    {
        private Timer lector;

        public EventHandler EventHandler { get; set; }

        public void StartCapture()
        {
            StopCapture();
            lector = new Timer(_ => Tocar(), null, 1000, 1000);
        }

        public void StopCapture()
        {
            lector?.Dispose();
            lector = null;
        }

        private void Tocar()
        {
            var imagen = new byte[256];
            using (var rng = RandomNumberGenerator.Create())
            {
                rng.GetBytes(imagen);
            }
            EventHandler?.OnComplete(this, "STAND-IN", new Sample(imagen));
        }
    }
}

namespace DPFP.Processing
{
    public enum DataPurpose
    {
        Enrollment
    }

    public class FeatureExtraction
    {
        /// <summary>
        /// Every sample is accepted here: the feature set is a SHA-256 hash of the sample bytes and
        /// feedback is always Good. The SDK instead extracts features from the fingerprint image
        /// and can report a poor sample.
        /// </summary>
        public void CreateFeatureSet(Sample Sample, DataPurpose Purpose, ref Capture.CaptureFeedback Feedback, ref FeatureSet FeatureSet)
        {
            using (var sha = SHA256.Create())
            {
                FeatureSet = new FeatureSet { Datos = sha.ComputeHash(Sample.Datos) };
            }
            Feedback = Capture.CaptureFeedback.Good;
        }
    }

    public class Enrollment
    {
        public enum Status
        {
            Unknown,
            Insufficient,
            Ready
        }

        private const int FeaturesRequired = 4;
        private byte[] datos = new byte[0];

        public uint FeaturesNeeded { get; private set; } = FeaturesRequired;

        public Status TemplateStatus { get; private set; } = Status.Unknown;

        public Template Template { get; private set; }

        public void AddFeatures(FeatureSet FeatureSet)
        {
            datos = datos.Concat(FeatureSet.Datos).ToArray();
            FeaturesNeeded--;
            TemplateStatus = FeaturesNeeded == 0 ? Status.Ready : Status.Insufficient;
            if (TemplateStatus == Status.Ready)
            {
                Template = new Template { Datos = datos };
            }
        }

        public void Clear()
        {
            datos = new byte[0];
            FeaturesNeeded = FeaturesRequired;
            TemplateStatus = Status.Unknown;
            Template = null;
        }
    }
}
