/*
 * Converts InstrumentInfo to and from a MessagePack map keyed by field name, with its modules as
 * an array of five-entry maps. Packing writes the keys in a fixed order. Unpacking first reads the
 * whole value as a generic dictionary, so key order does not matter and extra keys are ignored.
 * Missing or nil string fields come back as null through Text.
 */
using System.Collections.Generic;
using System.Linq;
using MsgPack;
using MsgPack.Serialization;

namespace PRIRONOR.Lance.Platform.Services
{
	/// <summary>
	/// InstrumentInfo as the instrument sends it: a map of the field names to their values, with
	/// modules as an array of maps of the ModuleInfo fields.
	/// </summary>
	public class CustomInstrumentInfoSerializer : MessagePackSerializer<InstrumentInfo>
	{
		public CustomInstrumentInfoSerializer() : base(SerializationContext.Default) { }

		protected override void PackToCore(Packer packer, InstrumentInfo info)
		{
			// The header count of 5 must equal the number of key/value pairs written below, so
			// adding a field means raising it.
			packer.PackMapHeader(5);
			packer.PackString("instrumentName").PackString(info.instrumentName);
			packer.PackString("instrumentFamily").PackString(info.instrumentFamily);
			packer.PackString("instrumentType").PackString(info.instrumentType);
			packer.PackString("instrumentInterface").PackString(info.instrumentInterface);
			// A null modules array is sent as an empty array, so a round trip turns null into zero
			// modules.
			ModuleInfo[] modules = info.modules ?? new ModuleInfo[0];
			packer.PackString("modules").PackArrayHeader(modules.Length);
			foreach (ModuleInfo module in modules)
			{
				packer.PackMapHeader(5);
				packer.PackString("moduleId").Pack(module.moduleId);
				packer.PackString("moduleName").PackString(module.moduleName);
				packer.PackString("moduleSerialNumber").PackString(module.moduleSerialNumber);
				packer.PackString("moduleVersionSW").PackString(module.moduleVersionSW);
				packer.PackString("moduleVersionHW").PackString(module.moduleVersionHW);
			}
		}

		protected override InstrumentInfo UnpackFromCore(Unpacker unpacker)
		{
			// OwnerContext is the SerializationContext.Default given to the base constructor.
			MessagePackObjectDictionary fields = OwnerContext.GetSerializer<MessagePackObject>().UnpackFrom(unpacker).AsDictionary();
			InstrumentInfo info = new InstrumentInfo();
			info.instrumentName = Text(fields, "instrumentName");
			info.instrumentFamily = Text(fields, "instrumentFamily");
			info.instrumentType = Text(fields, "instrumentType");
			info.instrumentInterface = Text(fields, "instrumentInterface");
			MessagePackObject modules;
			// A missing or non-array "modules" entry yields an empty module list instead of an
			// error.
			IEnumerable<MessagePackObject> list = fields.TryGetValue("modules", out modules) && modules.IsArray ? modules.AsList() : new MessagePackObject[0];
			// moduleId is read without the missing-key and nil check that Text applies to the
			// string fields.
			info.modules = list.Select(m => m.AsDictionary()).Select(m => new ModuleInfo
			{
				moduleId = m["moduleId"].AsInt16(),
				moduleName = Text(m, "moduleName"),
				moduleSerialNumber = Text(m, "moduleSerialNumber"),
				moduleVersionSW = Text(m, "moduleVersionSW"),
				moduleVersionHW = Text(m, "moduleVersionHW"),
			}).ToArray();
			return info;
		}

		private static string Text(MessagePackObjectDictionary fields, string name)
		{
			MessagePackObject value;
			return fields.TryGetValue(name, out value) && !value.IsNil ? value.AsString() : null;
		}
	}
}
