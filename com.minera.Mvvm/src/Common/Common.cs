/*
 * Declares small contracts that let an object report which ObjectSerializingType applies to it and
 * carry a string identifier that can be both read and assigned.
 */
namespace com.minera.Mvvm.Common
{
    using System;

    #region ObjectSerializingType

    public enum ObjectSerializingType
    {
        NoSerializing,
        ViewDependent,
        Global
    }

    public interface IObjectSerializingType
    {
        ObjectSerializingType SerializingType { get; }
    }

    #endregion ObjectSerializingType

    #region IObjectIdInterface

    public interface IObjectIdInterface
    {
        String ObjectId { get; set; }
    }

    #endregion  IObjectIdInterface
}
