// Stand-in for the vehicle, which is a device: it keeps the four motor speeds and prints each
// change, where the real device would send it to the motor.
using System;
using System.Globalization;

namespace EngineRoom.Devices
{
    public class ROVDevice
    {
        private float m_motorSpeedA;
        private float m_motorSpeedB;
        private float m_motorSpeedC;
        private float m_motorSpeedD;

        public float MotorSpeedA { get { return m_motorSpeedA; } set { SetSpeed(ref m_motorSpeedA, value, "A"); } }
        public float MotorSpeedB { get { return m_motorSpeedB; } set { SetSpeed(ref m_motorSpeedB, value, "B"); } }
        public float MotorSpeedC { get { return m_motorSpeedC; } set { SetSpeed(ref m_motorSpeedC, value, "C"); } }
        public float MotorSpeedD { get { return m_motorSpeedD; } set { SetSpeed(ref m_motorSpeedD, value, "D"); } }

        private static void SetSpeed(ref float speed, float value, string motor)
        {
            if (speed == value)
                return;

            speed = value;
            Console.WriteLine("Motor " + motor + ": " + value.ToString(CultureInfo.InvariantCulture));
        }
    }
}
