/*
 * Fluent builder for the request envelope. Set the method name and params, then GetBody stamps a
 * fresh Guid id on the body and returns it.
 */
using System;
using Clients.PayMe.Enums;
using Clients.PayMe.Extensions;
using Clients.PayMe.Models;

namespace Clients.PayMe
{
    public class BodyBuilder
    {
        private readonly Body Body;

        public Body GetBody()
        {
            // The builder returns the same Body instance on each call, so a second GetBody
            // overwrites the first body's Id with a new Guid.
            Body.Id = Guid.NewGuid().ToString();
            return Body;
        }

        public BodyBuilder()
        {
            Body = new Body();
        }

        public BodyBuilder SetMethod(ReceiptsMethod method)
        {
            Body.Method = method.GetMethodName();
            return this;
        }

        public BodyBuilder SetParams(BodyParams bodyParams)
        {
            Body.Params = bodyParams;
            return this;
        }
    }
}
