/*
 * Base type whose direct subclasses InstrumentFactories finds and creates by reflection.
 */
namespace LWNextGenerationIISO
{
    public abstract class InstrumentFactory
    {
        public abstract LW_INTERFACE_DATA CreateInstrument();
        protected InstrumentFactory()
        {

        }
    }
}
