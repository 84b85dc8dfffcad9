// The parts of BaseObjectInfo.type_flag_ that BaseTypePolicy.GenType packs: flag, base type (ObjectTypes) and sub type.
namespace GameObj
{
    public static class EntityKindTypes
    {
        public const byte FORX = 0;
    }

    public static class BaseObjectKindTypes
    {
        public const byte PLAYER = (byte)ObjectTypes.OBJECT_PLAYER;
        public const byte SERVANT = (byte)ObjectTypes.OBJECT_SERVANT;
    }

    public static class FormKindTypes
    {
        public const byte FORX = 0;
    }
}
